/*
 * A contact page that loads its XAML layout, colors the activity indicator from an application
 * resource, turns on the iOS safe area and binds a new view model. Each tap handler passes a fixed
 * address or number to the system through Xamarin.Essentials, so the page keeps no other state.
 */
using TorteLin.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views.Page.Geral
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FaleConosco : ContentPage
    {
        /// <summary>
        /// Holds the same instance that is assigned to BindingContext, so code-behind and bindings
        /// share one view model.
        /// </summary>
        FaleConoscoViewModel vm;
        public FaleConosco()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which creates actInd. The cast throws if
            // the resource key is missing or its value is not a Color.
            actInd.Color = (Color)Xamarin.Forms.Application.Current.Resources["PrimaryColorBackGround"];

            // Keeps content clear of the notch and home indicator on iOS, and other platforms
            // ignore this setting.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

            BindingContext = vm = new FaleConoscoViewModel();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

        }

        private async void TapGestureRecognizerGoogleMeet_Tapped(object sender, EventArgs e)
        {
            await Launcher.OpenAsync("https://meet.google.com/abc-defg-hij");
        }

        private async void TapGestureRecognizerPhone_Tapped(object sender, EventArgs e)
        {
            // Opens the dialer with the number already filled in, and the user still places the
            // call.
            PhoneDialer.Open("5550100000");
        }

        private async void TapGestureRecognizerWhatssap_Tapped(object sender, EventArgs e)
        {
            // The text parameter is URL-encoded, so its spaces appear as plus signs.
            await Launcher.OpenAsync("https://api.whatsapp.com/send/?phone=5550100001&text=Acessei+o+site+da+Faculdade+Exemplo+e+estou+interessado%28a%29+em+obter+mais+informa%C3%A7%C3%B5es.&type=phone_number&app_absent=0");
        }

        private async void TapGestureRecognizerDuvidas_Tapped(object sender, EventArgs e)
        {
            await Launcher.OpenAsync(new Uri("http://bit.ly/EXEMPLODUVIDAS"));
        }
    }
}
