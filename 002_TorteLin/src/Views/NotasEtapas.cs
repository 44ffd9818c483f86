/*
 * Shows grades by school stage: on appearing it builds a fresh view model, loads the stages and
 * selects the first one. Picker changes load the chosen stage, and two tap handlers ask the view
 * model for a report card or a per-stage sheet and pass the result to a download helper. Each
 * async handler sets vm.IsBusy around its work.
 */
#region

using TorteLin.CustomControls;
using TorteLin.ViewModels;
using Syncfusion.ListView.XForms;
using System;
using BriviNia.Core.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

#endregion

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotasEtapas : ContentPage
    {
        private IDownloader downloader = DependencyService.Get<IDownloader>();
        private NotasEtapaViewModel vm;

        public NotasEtapas()
        {
            InitializeComponent();

            On<iOS>().SetUseSafeArea(true);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // A new view model is created on every appearance, so data from an earlier visit is
            // dropped.
            BindingContext = vm = new NotasEtapaViewModel();

            vm.IsBusy = true;

            // The notes panel stays hidden until the stages have loaded.
            STKNotas.IsVisible = false;

            await vm.carregaEtapas();

            // With no stages the picker keeps index -1, which the sheet handler answers with an
            // alert.
            if (vm.listaEtapas.Count > 0)
            {
                pckEtapa.SelectedIndex = 0;
            }

            STKNotas.IsVisible = true;

            vm.IsBusy = false;
        }

        public async void tapBaixarBoletim(object obj, EventArgs args)
        {
            vm.IsBusy = true;

            await DownloadArquivos.efetuarDownload(await vm.solicitaBoletim(),"Boletim.PDF");

            vm.IsBusy = false;
        }

        private async void pckEtapa_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            vm.IsBusy = true;

            // An index of -1 means nothing is chosen, so the cast item would be null.
            if (pckEtapa.SelectedIndex >= 0)
            {
                var objEtapaSelecionada = pckEtapa.SelectedItem as Etapa;

                await vm.SelecionarCmd(objEtapaSelecionada.Id);
            }

            vm.IsBusy = false;
        }

        public async void tapFichaAproveitamento(object obj, EventArgs args)
        {
            vm.IsBusy = true;

            if (pckEtapa.SelectedIndex >= 0)
            {
                var objEtapaSelecionada = pckEtapa.SelectedItem as Etapa;

                // The sheet needs the selected stage's Id, unlike the report card, which needs no
                // selection.
                string retorno = await vm.solicitaFichaAproveitamento(objEtapaSelecionada.Id);

                await DownloadArquivos.efetuarDownload(retorno, "FichaAproveitamento.PDF");
            }
            else
                await DisplayAlert("Alerta", "Selecione o período letivo!", "OK");

            vm.IsBusy = false;
        }
    }
}
