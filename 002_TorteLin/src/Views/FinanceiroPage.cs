/*
 * Shows financial entries from a FinanceiroViewModel and starts actions on them. Each time the
 * page appears it builds a new view model, binds it and awaits the data load with IsBusy set. The
 * tap handlers wrap view-model calls in IsBusy: fetching a payment declaration link and
 * downloading it, copying a line, and navigating to a boleto. They use vm, so OnAppearing must
 * have run first.
 */
using System;
using BriviNia.Core.Models;
using TorteLin.CustomControls;
using TorteLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;

namespace TorteLin.Views
{
    public partial class FinanceiroPage : ContentPage
    {
        private FinanceiroViewModel vm;

        public FinanceiroPage()
        {
            InitializeComponent();
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<iOS>(), true);
            var expander = new Syncfusion.XForms.Expander.SfExpander();
            expander.AnimationEasing = Syncfusion.XForms.Expander.AnimationEasing.SinInOut;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // A fresh view model on each appearance reloads the data whenever the user returns to
            // the page.
            BindingContext = vm = new FinanceiroViewModel();
            vm.IsBusy = true;
            await vm.carregaFinanceiro();
            vm.IsBusy = false;
        }

        async public void tapDeclaracaoPagamento(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            string linkDeclaracao = await vm.solicitaDeclaracaoPagamento();
            // The file is always saved under this fixed name.
            await DownloadArquivos.efetuarDownload(linkDeclaracao, "DeclaracaoPagamento.PDF");
            vm.IsBusy = false;
        }

        private async void CopiarLinha_Tapped(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            // The tapped element must be a StackLayout bound to a Financeiro entry; any other
            // sender leaves stack null.
            var stack = sender as StackLayout;
            var financeiro = stack.BindingContext as Financeiro;
            // CopiarLinha is called synchronously, so IsBusy is set and cleared within this one
            // call.
            vm.CopiarLinha(financeiro);
            vm.IsBusy = false;
        }

        private async void Issue_Ticket_Tapped(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            var stack = sender as StackLayout;
            var financeiro = stack.BindingContext as Financeiro;
            await vm.NavegarBoletoAsync(financeiro);
            vm.IsBusy = false;
        }
    }
}
