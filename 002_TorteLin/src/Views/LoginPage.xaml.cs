/*
 * Code-behind for the login page. The constructor builds a LoginViewModel as the binding context,
 * and every handler shares it, setting its IsBusy flag around its work. After the password entry
 * is completed, a one-shot timer masks the entry text two seconds later while keeping the typed
 * value in the view model. The back button asks before ending the process, and the help buttons
 * open external links or the phone dialer.
 */
using TorteLin.ViewModels;
using TorteLin.Views;
using System;
using System.Timers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace TorteLin.Views
{
    public partial class LoginPage : ContentPage
    {
        private readonly LoginViewModel vm;
        /// <summary>
        /// The page name given to the constructor, passed unchanged to EfetuarLogin on each login.
        /// </summary>
        private readonly string paginaPrincipal;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a pool thread, not the UI thread.
        /// </summary>
        private readonly Timer passwordTimer;
        private const int PasswordMaskDelay = 2000; 
        public event EventHandler TentativaLoginFinalizado;
        /// <summary>
        /// Holds vm.senha while the entry text is rewritten.
        /// </summary>
        private String Password;

        public LoginPage(string Pagina)
        {
            this.InitializeComponent();

            this.On<iOS>().SetUseSafeArea(true);
            paginaPrincipal = Pagina;
            BindingContext = vm = new LoginViewModel();

            // Inicialize o Timer com o tempo em milissegundos
            passwordTimer = new Timer(PasswordMaskDelay);
            passwordTimer.Elapsed += PasswordTimer_Elapsed;
        }

        /// <summary>
        /// Only Android tablets change layout here; on every other device and platform the page is
        /// left as the XAML defines it.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            vm.IsBusy = true;

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                if (Device.RuntimePlatform == "Android")
                {
                    Login.IsVisible = false;
                    // The logo takes 40% of the display height in device-independent units: a
                    // 2560-pixel-tall screen at density 2 gives 512.
                    Logo.HeightRequest = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density * 0.4;
                }
            }
            vm.IsBusy = false;
        }

        public async void login(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            // Stopping first means a pending mask cannot fire while the login call is awaited.
            passwordTimer.Stop();
            await vm.EfetuarLogin(paginaPrincipal);
            vm.IsBusy = false;
        }

        public void RestaurarSenha(object obj, EventArgs e)
        {
            vm.IsBusy = true;
            // PushAsync is not awaited, so IsBusy is cleared as soon as navigation starts.
            this.Navigation.PushAsync(new RestaurarSenhaPage());
            vm.IsBusy = false;
        }


        private void PasswordTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The entry is the main thread's, and it feeds vm.senha: the typed password is put
            // back after the mask, so login sends it rather than the asterisks.
            Device.BeginInvokeOnMainThread(() =>
            {
                vm.IsBusy = true;
                Password = vm.senha;
                SenhaEntry.Text = new string('*', SenhaEntry.Text?.Length ?? 0);
                vm.senha = Password;
                vm.IsBusy = false;
            });
            // AutoReset is true by default, so without this Stop the mask would run again every
            // 2000 ms.
            passwordTimer.Stop();
        }

        private void SenhaEntry_Completed(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            // Completed fires when the user confirms the entry, and the mask follows 2000 ms
            // later.
            passwordTimer.Start();
            vm.IsBusy = false;
        }

        private void EyeIcon_Tapped(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            SenhaEntry.IsPassword = !SenhaEntry.IsPassword;
            // The icon follows the state just toggled.
            EyeIcon.Text = SenhaEntry.IsPassword ? "\uF070" : "\uF06E";
            vm.IsBusy = false;
        }

        /// <summary>
        /// Returning true consumes the back press at once. The dialog then runs on the main thread,
        /// and only "Sim" ends the process.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () => {
                if (await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Atenção", "Você deseja sair do aplicativo?", "Sim", "Não"))
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
            });

            return true;
        }

        private void TapGestureRecognizerAjuda_Tapped(object sender, EventArgs e)
        {
            helpExpander.IsExpanded = !helpExpander.IsExpanded;
        }

        private async void GoogleMeetButton_Clicked(object sender, EventArgs e)
        {
            await Launcher.OpenAsync("https://meet.google.com/abc-defg-hij");
        }

        private async void PhoneButton_Clicked(object sender, EventArgs e)
        {      
            // Opens the dialer with the number already filled in. Nothing here is awaited.
            PhoneDialer.Open("6230000000");
        }

        private async void WhatssapButton_Clicked(object sender, EventArgs e)
        {
            await Launcher.OpenAsync("https://api.whatsapp.com/send/?phone=62990000000&text=Acessei+o+site+da+QualaVex+e+estou+interessado%28a%29+em+obter+mais+informa%C3%A7%C3%B5es.&type=phone_number&app_absent=0");
        }

        private async void DuvidasButton_Clicked(object sender, EventArgs e)
        {
            await Launcher.OpenAsync(new Uri("http://bit.ly/QUALAVEXRESOLVE"));
        }
    }
}
