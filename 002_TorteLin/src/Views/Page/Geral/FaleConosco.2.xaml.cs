using TorteLin.Helper;
using TorteLin.Services;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views.Page.Geral
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FaleConosco : ContentPage
    {

        public FaleConosco()
        {
            InitializeComponent();
            // The cast throws if the resource is missing or is not a Color.
            actInd.Color = (Color)Application.Current.Resources["PrimaryColorBackGround"];

            // Only the indicator binds to this configuration, so its IsBusy drives the spinner
            // without touching the page's own binding context.
            actInd.BindingContext = SASAPI.Instance.MobileConfiguration.Salas.Configuration;
            // Evaluated once, when the page is built: later changes to count or IsBusy do not
            // update it. It is true only when nothing was loaded and no load is in progress.
            notfoundIsVisible = SASAPI.Instance.MobileConfiguration.Salas.Configuration.count == 0 && !SASAPI.Instance.MobileConfiguration.Salas.Configuration.IsBusy;
        }

        private void TapGestureRecognizerGoogleMeet_Tapped(object sender, EventArgs e)
        {
            // A missing LinkFaleConosco passes null on rather than throwing here.
            BriviNia.Core.ExternalHelper.OpenUrl(SASAPI.Instance.MobileConfiguration.LinkFaleConosco?.faleConoscoGoogleMeet);
        }

        private void TapGestureRecognizerPhone_Tapped(object sender, EventArgs e)
        {
            BriviNia.Core.ExternalHelper.OpenDialPad(SASAPI.Instance.MobileConfiguration.LinkFaleConosco?.faleConoscoNumero);
        }

        private void TapGestureRecognizerWhatssap_Tapped(object sender, EventArgs e)
        {
            BriviNia.Core.ExternalHelper.OpenUrl(SASAPI.Instance.MobileConfiguration.LinkFaleConosco?.faleConoscoWhatssap);
        }

        private void TapGestureRecognizerDuvidas_Tapped(object sender, EventArgs e)
        {
            BriviNia.Core.ExternalHelper.OpenEmail(SASAPI.Instance.MobileConfiguration.LinkFaleConosco?.faleConoscoDuvidas);
        }
    }
}
