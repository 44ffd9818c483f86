/*
 * Shows tasks within a date range picked on two date pickers. On each appearance it builds a fresh
 * TarefasViewModel, sets the range from the view model's AddDate result plus seven days, then has
 * the view model fetch tasks for that range and run TarefasDataAula. Picker changes go through
 * ChangeDate, which repeats that fetch order. Tapping a task frame opens its file list.
 */
using System;
using TorteLin.CustomControls;
using TorteLin.ViewModels;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views.Page.Geral
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TarefasDataAulaPage : ContentPage
    {
        TarefasViewModel vm;

        IDownloader downloader = DependencyService.Get<IDownloader>();
        public TarefasDataAulaPage()
        {
            InitializeComponent();
            // Keeps page content out of the iOS notch and home-indicator areas.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // A new view model on every appearance, so the data reloads whenever the page comes
            // back into view.
            BindingContext = vm = new TarefasViewModel();

            vm.IsBusy = true;
            STKDate.IsVisible = false;
            // Dates must finish first, because the fetch below reads the picker dates it fills in.
            await Dates();

            await vm.buscarTarefas(STKDateInit.Date, STKDateFinish.Date);
            await vm.TarefasDataAula();

            STKDate.IsVisible = true;
            vm.IsBusy = false;

        }

        private async void Stack_Clicked(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            // Works only for Frame senders whose binding context is a ConteudoFormatado; anything
            // else throws InvalidCastException.
            var bindingContext = (ConteudoFormatado)((Frame)sender).BindingContext;

            await Navigation.PushAsync(new ArquivosPage(bindingContext.Conteudo.ListaArquivos));

            vm.IsBusy = false;
        
        }
        async Task Dates()
        {

            DateTime data = await vm.AddDate(DateTime.Now);

            STKDateInit.Date = data;
            // If AddDate returns day D, the range runs from D to D plus seven days.
            STKDateFinish.Date = data.AddDays(7);

        }
        private async Task ChangeDate(DateTime DateInit, DateTime DateFinish)
        {

            vm.IsBusy = true;

            STKDateInit.Date = DateInit;
            STKDateFinish.Date = DateFinish;
            await vm.buscarTarefas(STKDateInit.Date, STKDateFinish.Date);
            await vm.TarefasDataAula();

            vm.IsBusy = false;
        }

        private async void DatePicker_DateSelectedInit(object sender, DateChangedEventArgs e)
        {
            vm.IsBusy = true;

            // Equal start and end dates are accepted, giving a one-day range.
            if (e.NewDate <= STKDateFinish.Date)
            {
                await ChangeDate(e.NewDate, STKDateFinish.Date);
            }
            else
            {
                await DisplayAlert("Alerta", "Data inicial não pode ser maior que a final!", "OK");
                // The rejected choice is undone by restoring the previous date, so the range stays
                // ordered.
                STKDateInit.Date = e.OldDate;
            }

            vm.IsBusy = false;
        }

        private async void DatePicker_DateSelectedFinish(object sender, DateChangedEventArgs e)
        {
            vm.IsBusy = true;

            if (e.NewDate >= STKDateInit.Date)
            {
                await ChangeDate(STKDateInit.Date, e.NewDate);
            }
            else
            {
                await DisplayAlert("Alerta", "Data final não pode ser menor que a inicial!", "OK");
                STKDateFinish.Date = e.OldDate;
            }

            vm.IsBusy = false;
        }
    }
}
