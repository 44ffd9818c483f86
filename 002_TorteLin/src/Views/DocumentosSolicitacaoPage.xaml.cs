/*
 * Builds a page where the user picks a document type from a fixed list and requests it through a
 * view model. The view model is created anew each time the page appears. IsBusy is set around
 * every awaited call.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

using TorteLin.ViewModels;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentosSolicitacaoPage : ContentPage
    {
        private DocumentosSolicitacaoViewModel vm;

        public DocumentosSolicitacaoPage()
        {
            InitializeComponent ();

            On<iOS>().SetUseSafeArea(true);

            PckSolicitacao.Items.Add("HISTÓRICO ESCOLAR");
            PckSolicitacao.Items.Add("SENHA ALUNO ON LINE");
            PckSolicitacao.Items.Add("DECLARAÇÃO DE MATRICULA");

            ButtonSolicitar.Text = "Solicitar";

        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Each appearance replaces the view model and binding, so earlier state is dropped and
            // the click handler uses the newest instance.
            BindingContext = vm = new DocumentosSolicitacaoViewModel();

            vm.IsBusy = true;
            await vm.verificaDocumentos();
	        vm.IsBusy = false;
        }

        private async void ButtonSolicitar_Clicked(System.Object sender, System.EventArgs e)
        {
            vm.IsBusy = true;
            await vm.verificaDocumentos();
            // With no selection, only the document check runs and no request is sent.
            if (PckSolicitacao.SelectedItem != null)
                await vm.solicitaDocumento(PckSolicitacao.SelectedItem.ToString());
            vm.IsBusy = false;
        }
    }
}
