/*
 * Loads live-class and recorded-class information through one view model each time the page
 * appears, keeping IsBusy true while both loads run in turn. Taps on a bound Frame either open the
 * item's external link with the system launcher or push a page listing the item's files.
 */
using BriviNia.Core.Models;
using TorteLin.ViewModels;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AulasPage : ContentPage
    {
        ListaInformacaoViewModel vm;

        #region PROPRIEDADES

        public ObservableCollection<Financeiro> listFinanceiro { get; set; }

        #endregion

        #region CONSTRUTOR
        public AulasPage()
        {
            InitializeComponent();

            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

            // Binding and handlers share this one instance, so IsBusy set here drives the page's
            // busy bindings.
            this.BindingContext = vm = new ListaInformacaoViewModel();

        }
        #endregion

        #region  MÉTODOS

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            vm.IsBusy = true;

            // Awaited one after another, so recorded data loads only after live data finishes.
            await vm.buscaInformacaoAulaAoVivo();

            await vm.buscaInformacaoAulaGravada();

            vm.IsBusy = false;
        }
        #endregion
        #region GESTOS
        private async void TapGestureRecognizer_Link(object sender, EventArgs e)
        {
            vm.IsBusy = true;

            // The cast assumes the tapped view is a Frame bound to an Informacao item.
            var item = ((Frame)(sender)).BindingContext as Informacao;

            await Xamarin.Essentials.Launcher.OpenAsync(new Uri(item.LinkExterno));

            vm.IsBusy = false;
        }
        private async void TapGestureRecognizer_Arquivo(object sender, EventArgs e)
        {
            vm.IsBusy = true;

            var item = ((Frame)(sender)).BindingContext as Informacao;

            await Navigation.PushAsync(new ArquivosPage(item.ListaArquivos));

            vm.IsBusy = false;
        }
        #endregion
    }
}
