/*
 * Page whose binding context is a ListaOcorrenciaViewModel it creates itself; each time the page
 * appears it awaits buscaOcorrencias, with IsBusy set true around the call.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using TorteLin.ViewModels;
using Xamarin.Essentials;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OcorrenciasListaPage : ContentPage
    {

        ListaOcorrenciaViewModel vm;
        public OcorrenciasListaPage()
        {
            InitializeComponent();
            this.On<iOS>().SetUseSafeArea(true);

            // The instance is also kept in vm so OnAppearing can drive it.
            this.BindingContext = vm = new ListaOcorrenciaViewModel();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, so returning to the page calls buscaOcorrencias
            // again.
            vm.IsBusy = true;
            await vm.buscaOcorrencias();
            vm.IsBusy = false;
        }
    }
}
