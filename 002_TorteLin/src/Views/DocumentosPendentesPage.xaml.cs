/*
 * Shows the pending documents, reloading them through DocumentosPendentesViewModel, with IsBusy
 * set, each time the page appears.
 */
using TorteLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentosPendentesPage : ContentPage
    {
        DocumentosPendentesViewModel vm;

        public DocumentosPendentesPage()
        {
            InitializeComponent();
            this.On<iOS>().SetUseSafeArea(true);
            BindingContext = vm = new DocumentosPendentesViewModel();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // IsBusy is set before the await and cleared after it, so it stays true for as long as
            // the load runs.
            vm.IsBusy = true;
            await vm.carregaDocumentosPendentes();
            vm.IsBusy = false;
        }
    }
}
