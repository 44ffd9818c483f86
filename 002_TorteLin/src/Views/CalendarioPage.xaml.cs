/*
 * Code-behind for a calendar page that creates one view model, makes it the binding context, and
 * sends calendar events to it. A month change loads appointments for the newly shown date, and
 * tapping an inline event passes that event's start, end and subject to the view model, with
 * IsBusy raised around each step.
 */
using TorteLin.ViewModels;
using System;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CalendarioPage : ContentPage
	{
        private CalendarioViewModel vm;
       
        public CalendarioPage ()
		{
			InitializeComponent ();
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            // The same instance is kept in vm so the handlers can call it without casting
            // BindingContext.
            BindingContext = vm = new CalendarioViewModel();
		}

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            vm.IsBusy = true;
            // Only Android tablets resize the agenda, to 13% of the display height in pixels; a
            // 1920-pixel display gives 249.6.
            if (Device.Idiom == TargetIdiom.Tablet && Device.RuntimePlatform == "Android")
            {
                calendar.AgendaViewHeight = DeviceDisplay.MainDisplayInfo.Height * 0.13;
            }
            vm.IsBusy = false;
        }

        private async void calendar_MonthChanged(object sender, MonthChangedEventArgs e)
        {
            vm.IsBusy = true;
            // MoveToDate is the date the calendar moved to, so appointments follow the newly shown
            // month.
            await vm.AddAppointmentsAsync(e.Calendar.MoveToDate);
            vm.IsBusy = false;
        }

        private async void calendar_InlineItemTappedAsync(object sender, InlineItemTappedEventArgs e)
        {
            vm.IsBusy = true;
            DateTime startTime = e.InlineEvent.StartTime;
            DateTime endtTime = e.InlineEvent.EndTime;
            string Subject = e.InlineEvent.Subject;
            vm.Informacoesappointment(startTime, endtTime, Subject);
            vm.IsBusy = false;
        }

    }
}
