/*
 * Shows the tasks whose delivery dates fall in a range chosen with two date pickers, and opens a
 * task's files when it is tapped. Each time the page appears it builds a fresh TarefasViewModel,
 * hides the date controls, lets Dates pick a starting range from the user's default academic
 * period, then shows the controls again. Every range change goes through ChangeDate, which writes
 * both pickers and then has the view model fetch tasks for that range before running
 * TarefasDataEntrega. The picker handlers refuse a start after the end, or an end before the
 * start, by restoring the previous date.
 */
using TorteLin.CustomControls;
using TorteLin.Helpers;
using TorteLin.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TarefasDataEntregaPage : ContentPage
	{
		/// <summary>
		/// Replaced on every OnAppearing, so returning from ArquivosPage drops the old view model
		/// and reloads the tasks.
		/// </summary>
		TarefasViewModel vm;
		IDownloader downloader = DependencyService.Get<IDownloader>();

		public TarefasDataEntregaPage()
		{
			InitializeComponent();
			// Keeps the page content inside the iOS safe area; other platforms ignore this
			// setting.
			this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();

            this.BindingContext = vm = new TarefasViewModel();

            vm.IsBusy = true;
            STKDate.IsVisible = false;

            await Dates();
            await vm.buscarTarefas(STKDateInit.Date, STKDateFinish.Date);
            await vm.TarefasDataEntrega();

            STKDate.IsVisible = true;
            vm.IsBusy = false;
        }

        private async void Stack_Clicked(object sender, EventArgs e)
        {
            vm.IsBusy = true;

            var frame = sender as Frame;
            // Expects the tapped Frame's BindingContext to be a ConteudoFormatado; its
            // Conteudo.ListaArquivos is what the files page lists.
            var selecionado = frame.BindingContext as ConteudoFormatado;
           
            await Navigation.PushAsync(new ArquivosPage(selecionado.Conteudo.ListaArquivos));

            // Cleared once the push completes, not when the pushed page is closed.
            vm.IsBusy = false;
        }

        /// <summary>
        /// Chooses a seven-day range from where today falls relative to the user's default academic
        /// period (DataInicio to DataFim), and loads it through ChangeDate.
        /// </summary>
        private async Task Dates()
        {
            DateTime DataEntregaInit = new DateTime();
            DateTime DataEntregaFinal = new DateTime();

            //Primeira data
            if (DateTime.Now.Date > Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date)
            {
                // The period is over, so the range is the week that starts on its last day:
                // DataFim to DataFim+6.
                DataEntregaInit = Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date;
                DataEntregaFinal = DataEntregaInit.AddDays(6);

                STKDateInit.MaximumDate = Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date.AddDays(7);

                await ChangeDate(DataEntregaInit, DataEntregaFinal);
                await ChangeDate(DataEntregaInit, DataEntregaFinal);
            }
            else if (DateTime.Now.Date < Settings.Usuario.PeriodoLetivoPadrao.DataInicio.Date)
            {
                // The period has not started, so the range is the week that ends on its first day:
                // DataInicio-6 to DataInicio.
                DataEntregaFinal = Settings.Usuario.PeriodoLetivoPadrao.DataInicio.Date;
                DataEntregaInit = DataEntregaFinal.AddDays(-6);

                STKDateInit.MaximumDate = Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date.AddDays(7);

                await ChangeDate(DataEntregaInit, DataEntregaFinal);
                await ChangeDate(DataEntregaInit, DataEntregaFinal);
            }
            else
            {
                // The period began less than six days ago, so the range is today-6 to today.
                if (DateTime.Now.AddDays(-6).Date < Settings.Usuario.PeriodoLetivoPadrao.DataInicio.Date)
                {
                    DataEntregaFinal = DateTime.Now.Date;
                    DataEntregaInit = DataEntregaFinal.AddDays(-6);

                    STKDateInit.MaximumDate = Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date.AddDays(7);

                    await ChangeDate(DataEntregaInit, DataEntregaFinal);
                    await ChangeDate(DataEntregaInit, DataEntregaFinal);
                }
                else if (DateTime.Now.Date.AddDays(6) > Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date)
                {
                    // The end is cut two days short of DataFim. If DataFim is 4 days away,
                    // Diferenca is 2 days and the range is today-6 to today+2. If DataFim is
                    // today, Diferenca is -2 days and the range ends at today-2.
                    var Diferenca = Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date.Subtract(DateTime.Now.Date) - TimeSpan.FromDays(2);

                    DataEntregaInit = DateTime.Now.AddDays(-6).Date;
                    DataEntregaFinal = DateTime.Now.Date.Add(Diferenca).Date;

                    STKDateInit.MaximumDate = Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date.AddDays(7);

                    await ChangeDate(DataEntregaInit, DataEntregaFinal);
                    await ChangeDate(DataEntregaInit, DataEntregaFinal);
                }
                else
                {
                    // In mid-period the range is a week centred on today, today-3 to today+3, and
                    // this case sets no MaximumDate of its own.
                    DataEntregaInit = DateTime.Now.AddDays(-3).Date;
                    DataEntregaFinal = DateTime.Now.AddDays(3).Date;
                }

                await ChangeDate(DataEntregaInit, DataEntregaFinal);
                await ChangeDate(DataEntregaInit, DataEntregaFinal);
            }

            // Overrides every MaximumDate set above, so the start picker is capped at a week past
            // today, unless the range starts later (a period that has not begun yet).
            if (STKDateInit.Date <= DateTime.Now.Date.AddDays(7))
                STKDateInit.MaximumDate = DateTime.Now.Date.AddDays(7);
        }

        /// <summary>
        /// Sets the start picker before the end picker, then queries with the values read back from
        /// the pickers.
        /// </summary>
        private async Task ChangeDate(DateTime DateInit, DateTime DateFinish)
        {
            vm.IsBusy = true;

            STKDateInit.Date = DateInit;
            STKDateFinish.Date = DateFinish;

            await vm.buscarTarefas(STKDateInit.Date, STKDateFinish.Date);
            await vm.TarefasDataEntrega();

            vm.IsBusy = false;
        }

        private async void DatePicker_DateSelectedInit(object sender, DateChangedEventArgs e)
        {
            vm.IsBusy = true;

            // Equal dates are accepted, which gives a one-day range.
            if (e.NewDate <= STKDateFinish.Date)
            {
                await ChangeDate(e.NewDate, STKDateFinish.Date);
            }
            else
            {
                await DisplayAlert("Alerta", "Data inicial não pode ser maior que a final!", "OK");

                // Putting back the old date keeps the pickers from showing an inverted range.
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
