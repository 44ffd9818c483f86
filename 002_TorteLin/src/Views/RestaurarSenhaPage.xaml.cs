/*
 * Handles the password reset screen: it binds a RestauraSenhaViewModel, paints the navigation bar
 * grey, runs the reset while busy is set, and redirects the back button to the login page.
 */
using TorteLin.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestaurarSenhaPage : ContentPage
    {
        private RestauraSenhaViewModel vm;
        public RestaurarSenhaPage()
        {
            InitializeComponent();
            BindingContext = vm = new RestauraSenhaViewModel();
            (Application.Current.MainPage as NavigationPage).BarBackgroundColor = Color.FromHex("#C2C2C2");
        }

        async void ButtonRestaurarSenha_Clicked(System.Object sender, System.EventArgs e)
        {
            vm.IsBusy = true;
            await vm.RestauraSenha();
            vm.IsBusy = false;
        }

        /// <summary>
        /// Returning true cancels the default back navigation; instead the navigation stack is
        /// cleared and a new login page is opened on the main thread.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                await App.Instance.ClearNavigationAndGoToPage(new LoginPage(App.Instance.paginaPrincipal));
            });
            return true;
        }
    }
}
