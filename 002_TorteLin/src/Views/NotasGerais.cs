/*
 * Each time the page appears, it creates a fresh view model as binding context and loads data into
 * it while stkNotas is hidden. The tap and picker handlers then get a link from that view model
 * and download it as a PDF. Both handlers use the vm set in OnAppearing and set IsBusy around
 * their work.
 */
using BriviNia.Core.Models;
using TorteLin.CustomControls;
using TorteLin.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;


namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotasGerais : ContentPage
    {
        NotasGeraisViewModel vm;
        public NotasGerais()
        {
            InitializeComponent();
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(
                On<Xamarin.Forms.PlatformConfiguration.iOS>(),
                true);
        }

        async protected override void OnAppearing()
        {
            base.OnAppearing();

            // A new view model replaces the previous one on every appearance, so coming back to
            // the page reloads the data.
            BindingContext = vm = new NotasGeraisViewModel();

            this.vm.IsBusy = true;
            this.stkNotas.IsVisible = false;
            await vm.carregarNotas();
            this.stkNotas.IsVisible = true;
            this.vm.IsBusy = false;
        }

        async public void tapBaixarBoletim(Object obj, EventArgs args)
        {
            vm.IsBusy = true;

            var linkBoletim = await vm.solicitaBoletim();
            await DownloadArquivos.efetuarDownload(linkBoletim, "Boletim.PDF");

            vm.IsBusy = false;
        }

        async void pckEtapa_SelectedIndexChangedAsync(object sender, EventArgs e)
        {
            vm.IsBusy = true;

            // SelectedIndex is -1 when nothing is selected, so no download starts then.
            if (pckEtapa.SelectedIndex >= 0)
            {
                Etapa etapaSelecionada = pckEtapa.SelectedItem as Etapa;

                var linkFicha = await vm.solicitaFichaAproveitamento(etapaSelecionada.Id);
                await DownloadArquivos.efetuarDownload(linkFicha, "FichaAproveitamento.PDF");
            }

            vm.IsBusy = false;
        }
    }
}
