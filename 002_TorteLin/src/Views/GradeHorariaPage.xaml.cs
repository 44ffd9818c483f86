/*
 * Shows a class schedule one weekday at a time. On appearing, the page loads the schedule through
 * its view model, starts on the view model's initial day, and configuraDia updates the day label,
 * the arrow buttons and the view model's selected day. The arrow taps move the day within 0 to 6.
 * Toggling the EaD area reloads the schedule and reselects the current day. abreAula records
 * presence before opening the class link.
 */
using TorteLin.ViewModels;
using Syncfusion.ListView.XForms;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GradeHorariaPage : ContentPage
    {
        /// <summary>
        /// Created in the constructor and also used as the binding context, so every handler works
        /// through the same instance.
        /// </summary>
        readonly GradeHorariaPageViewModel vm;
        /// <summary>
        /// Day index, with 0 as Domingo and 6 as Sábado. The bounds checks in recuaDia and
        /// avancaDia keep it in that range.
        /// </summary>
        int dia;

        public GradeHorariaPage()
        {
            InitializeComponent();
            BindingContext = vm = new GradeHorariaPageViewModel();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            vm.IsBusy = true;

            // Clears the EaD highlight before loading the schedule.
            stkEaD.BackgroundColor = Color.Transparent;
            await vm.carregaHorario();

            // Read only after carregaHorario has finished, so the day comes from the loaded data.
            dia = vm.diaInicial;
            configuraDia();

            vm.IsBusy = false;
        }

        private async void recuaDia()
        {
            vm.IsBusy = true;

            // At 0 nothing changes, and configuraDia has already hidden the back button on that
            // day.
            if (dia > 0)
            {
                dia--;
                configuraDia();
            }

            vm.IsBusy = false;
        }

        private async void avancaDia()
        {
            vm.IsBusy = true;

            if (dia < 6)
            {
                dia++;
                configuraDia();
            }

            vm.IsBusy = false;
        }

        private async void configuraDia()
        {
            vm.IsBusy = true;

            // Day 0 hides the back button and day 6 hides the forward button. For example, on day
            // 5 both are shown, and moving forward to 6 hides the forward button.
            switch (dia)
            {
                case 0:
                    btnDiaAnterior.IsVisible = false;
                    btnDiaPosterior.IsVisible = true;

                    lblDia.Text = "Domingo";
                    break;
                case 1:
                    btnDiaAnterior.IsVisible = true;
                    btnDiaPosterior.IsVisible = true;

                    lblDia.Text = "Segunda";
                    break;
                case 2:
                    btnDiaAnterior.IsVisible = true;
                    btnDiaPosterior.IsVisible = true;

                    lblDia.Text = "Terça";
                    break;
                case 3:
                    btnDiaAnterior.IsVisible = true;
                    btnDiaPosterior.IsVisible = true;

                    lblDia.Text = "Quarta";
                    break;
                case 4:
                    btnDiaAnterior.IsVisible = true;
                    btnDiaPosterior.IsVisible = true;

                    lblDia.Text = "Quinta";
                    break;
                case 5:
                    btnDiaAnterior.IsVisible = true;
                    btnDiaPosterior.IsVisible = true;

                    lblDia.Text = "Sexta";
                    break;
                case 6:
                    btnDiaAnterior.IsVisible = true;
                    btnDiaPosterior.IsVisible = false;

                    lblDia.Text = "Sábado";
                    break;
            }

            // Runs after the label is set, so the view model selects the same day the label shows.
            vm.selecionardia(dia);

            vm.IsBusy = false;
        }

        public async void tapEaD(Object obj, EventArgs args)
        {
            vm.IsBusy = true;

            // Tapping anywhere in the area flips the checkbox itself.
            cbEaD.IsChecked = !cbEaD.IsChecked;

            if(cbEaD.IsChecked)
            {
                stkEaD.BackgroundColor = Color.LightGreen;
            }
            else
            {
                stkEaD.BackgroundColor = Color.Transparent;
            }

            // Set before the reload so carregaHorario uses the new mode. The current day is then
            // reselected on the reloaded data.
            vm.ehEaD = cbEaD.IsChecked;

            await vm.carregaHorario();
            vm.selecionardia(dia);

            vm.IsBusy = false;
        }

        public async void abreAula(Object obj, EventArgs args)
        {
            vm.IsBusy = true;

            // Presence is registered and awaited before the link is opened.
            if (vm.Link != "")
            {
                await vm.RegistraPresenca();
                await Launcher.OpenAsync(new Uri(vm.Link));
            }

            vm.IsBusy = false;
        }

        private void tapDiaAnterior(object sender, EventArgs args)
        {
            recuaDia();
        }

        private void tapDiaPosterior(object sender, EventArgs args)
        {
            avancaDia();
        }
    }
}
