/*
 * Shows a document list page whose tap handlers have the view model produce a contract, contract
 * variants, an additive term or school records. Each non-empty handler sets IsBusy, awaits one
 * view-model call, then clears IsBusy, so bound controls can reflect the running call.
 */
using TorteLin.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;


namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentosListaPage : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Set only in OnAppearing, so the tap handlers rely on the page having appeared first.
        /// </summary>
        DocumentosViewModel vm;
        public DocumentosListaPage()
        {
            InitializeComponent();
            // Keeps the content inside the iOS safe area.
            this.On<iOS>().SetUseSafeArea(true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Each appearance replaces the view model, and that same instance becomes the binding
            // context so IsBusy changes reach the XAML.
            this.BindingContext = vm = new DocumentosViewModel();
        }

        private async void TapGestureRecognizerContrato_Tapped(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            await vm.PrintContract();
            vm.IsBusy = false;
        }

        private async void TapGestureRecognizerContrato1_Tapped(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            // Differs from the Contrato2 handler only in the argument, 1 here.
            await vm.PrintContractPos(1);
            vm.IsBusy = false;
        }

        private async void TapGestureRecognizerContrato2_Tapped(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            await vm.PrintContractPos(2);
            vm.IsBusy = false;
        }

        private async void TapGestureRecognizerTermoAditivo_Tapped(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            await vm.PrintAdditiveTerm();
            vm.IsBusy = false;
        }

        private async void TapGestureRecognizerTermoImagem_Tapped(object sender, EventArgs e)
        {
        }

        private async void TapGestureRecognizerHistorico_Tapped(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            await vm.PrintSchoolRecords();
            vm.IsBusy = false;
        }
    }
}
