/*
 * Code-behind for a settings page that shows the user's photo and the app version, logs the user
 * out after confirmation, and changes the password. Logout runs from SairTapped through the
 * confirmation dialog in perguntaAsync to sair, which removes the messaging installation, clears
 * the stored login and replaces navigation with the login page. A BaseViewModel carries the busy
 * flag, while a LoginViewModel is the binding context and performs the password change.
 */
using System;
using System.Threading.Tasks;
using TorteLin.CustomControls;
using TorteLin.Helpers;
using TorteLin.Services.Mensagem;
using TorteLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfiguracoesPage : ContentPage
    {
        bool sim;
        private BaseViewModel vm;
        readonly IMensagemService msg = DependencyService.Get<IMensagemService>();
        private LoginViewModel vmLogin;
        public ConfiguracoesPage()
        {
            InitializeComponent();

            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this.On<iOS>(), true);

            // The real photo appears only when the logged-in user is the selected student;
            // otherwise a bundled placeholder image is shown.
            if (Settings.Usuario.Id == Settings.AlunoSelecionado.Id)
            { 
                Foto.Source = Settings.AlunoSelecionado.Foto;
            }
            else
            {
                Foto.Source = "profile.png";
            }

            var version = DependencyService.Get<IAppVersionAndBuild>().GetVersionNumber();
            if (!version.Contains("."))
            {
                var build = DependencyService.Get<IAppVersionAndBuild>().GetBuildNumber();
            }
            // mostra a versão da aplicação
            lblversao.Text = version;

            BindingContext = vm = new BaseViewModel();
            // The second assignment wins, so bindings resolve against vmLogin; vm is kept only for
            // its IsBusy toggling.
            BindingContext = vmLogin = new LoginViewModel();
        }

        /// <summary>
        /// Metodo para fazer o usuario sair do app
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="eve"></param>
        public async void SairTapped(object obj, EventArgs eve)
        {
            vm.IsBusy = true;
            await perguntaAsync();
            vm.IsBusy = false;
        }

        /// <summary>
        /// Metodo que pergunta ao usuario se deseja deslogar
        /// </summary>
        /// <returns></returns>
        public async Task perguntaAsync()
        {
            vm.IsBusy = true;
            sim = await DisplayAlert("Sair", "Confirma saída deste Usuário?", "Sim", "Não");
            if (sim)
            {
               // sair is async void and is not awaited, so IsBusy is cleared here before the
               // logout finishes.
               sair();           
            }
            vm.IsBusy = false;
        }
        /// <summary>
        /// Metodo para fazer o logout
        /// </summary>
        public async void sair()
        {
            vm.IsBusy = true;
            var messaging = new MessagingService();
            await messaging.RemoveInstallationAsync();
            Settings.Deslogar();
            // Clearing navigation means the user cannot go back to this page after logging out.
            await  App.Instance.ClearNavigationAndGoToPage(new LoginPage(App.Instance.paginaPrincipal));
            vm.IsBusy = false;
        }
        #region ALTERAR SENHA
        private async void ButtonAlterarSenha_Clicked(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            await vmLogin.AlteraSenha();
            if (vmLogin.senhaAlterada)
            {
                // A successful change closes the application instead of returning to the page.
                Xamarin.Forms.Application.Current.Quit();
            }
            vm.IsBusy = false;
        }
        #endregion
    }
}
