/*
 * Code-behind for a page that shows a student's generated e-mail account. Two buttons open the
 * webmail and classroom sites in the external browser. Taps copy the e-mail or the password from
 * GSuiteViewModel to the clipboard and show a three-second toast; another tap opens the help site.
 * The copy handlers set IsBusy on the view model for their duration.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;
using TorteLin.ViewModels.Customers.Dalsano;

namespace TorteLin.Views.Page.Cliente.Dalsano
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GSuite : ContentPage
	{
        GSuiteViewModel vm;
        public GSuite ()
		{
			InitializeComponent();
            // Keeps the page content inside the iOS safe area; other platforms are unaffected.
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
            // vm is kept in a field so the tap handlers can read GSuiteEmail and GSuitePassword.
            BindingContext = vm = new GSuiteViewModel();
        }

        private void ButtonGSuiteEmail_Clicked(object sender, EventArgs e)
        {
            // The launch is not awaited, so the handler returns without waiting for the browser to
            // open.
            Xamarin.Essentials.Launcher.OpenAsync(new System.Uri("https://mail.google.com/a/students.college.example"));
        }

        private void ButtonGSuiteClassroom_Clicked(object sender, EventArgs e)
        {
            Xamarin.Essentials.Launcher.OpenAsync(new System.Uri("https://classroom.google.com/a/students.college.example"));
        }
        private async void TapGestureRecognizerEmailCopy_Tapped(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            // The placeholder text marks an account not yet generated. In that case nothing is
            // copied and no toast appears, though IsBusy is still switched on and off.
            if (vm.GSuiteEmail != "E-mail não gerado!")
            {
                await Xamarin.Essentials.Clipboard.SetTextAsync(vm.GSuiteEmail);
                var toast = new Xamarin.CommunityToolkit.UI.Views.Options.ToastOptions
                {
                    BackgroundColor = Color.FromHex("#323232"),
                    MessageOptions = new Xamarin.CommunityToolkit.UI.Views.Options.MessageOptions
                    {
                        Foreground = Color.White,
                        Message = "E-mail copiado para a área de transferência"
                    },
                    Duration = TimeSpan.FromSeconds(3)
                };
                await this.DisplayToastAsync(toast);
            }
            vm.IsBusy = false;
        }

        private async void TapGestureRecognizerPasswordCopy_Tapped(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            // The password copy is gated on the e-mail placeholder, so no password is copied while
            // the e-mail has not been generated.
            if (vm.GSuiteEmail != "E-mail não gerado!")
            {
                await Xamarin.Essentials.Clipboard.SetTextAsync(vm.GSuitePassword);
                var toast = new Xamarin.CommunityToolkit.UI.Views.Options.ToastOptions
                {
                    BackgroundColor = Color.FromHex("#323232"),
                    MessageOptions = new Xamarin.CommunityToolkit.UI.Views.Options.MessageOptions
                    {
                        Foreground = Color.White,
                        Message = "Senha copiada para a área de transferência"
                    },
                    Duration = TimeSpan.FromSeconds(3)
                };
                await this.DisplayToastAsync(toast);
            }
            vm.IsBusy = false;
        }

        private async void TapGestureRecognizerGSuiteDoubts_Tapped(object sender, EventArgs e)
        {
            // Unlike the button handlers, this launch is awaited.
            await Xamarin.Essentials.Launcher.OpenAsync(new System.Uri("http://help.college.example"));
        }
    }
}
