/*
 * Shows a list of surveys from one view model, reloading them each time the page appears and
 * showing a default panel when there are none. Tapping a survey opens a CPAGrupo page for its Id,
 * with the busy flag raised during each async step.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TorteLin.ViewModels;

namespace TorteLin.Views.Page.Geral
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CPAPage : ContentPage
    {
        private CPAViewModel vm;

        public CPAPage()
        {
            InitializeComponent();
            // The bound view model and the one the handlers change are the same instance.
            BindingContext = vm = new CPAViewModel();

            this.lsvEnquetes.ItemTapped += ItemTappedAsync;
        }

        protected async override void OnAppearing()
        {
            vm.IsBusy = true;

            await vm.recarregaEnquetes();

            // This runs after the reload so the panel reflects the fresh list.
            stkPadrao.IsVisible = !vm.existeEnquete;

            vm.IsBusy = false;
        }

        private async void ItemTappedAsync(object sender, ItemTappedEventArgs e)
        {
            vm.IsBusy = true;

            // The cast throws if the list holds items of another type.
            CPAViewModel.EnqueteCompleto enqueteSelecionada = (CPAViewModel.EnqueteCompleto)e.Item;

            await Navigation.PushAsync(new CPAGrupo(enqueteSelecionada.Id));

            vm.IsBusy = false;

        }

    }
}
