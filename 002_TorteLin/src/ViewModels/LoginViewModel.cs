/*
 * Backs the login and password-change screens. It holds the typed credentials, checks a new
 * password locally before sending it, and runs the login flow. A successful login stores the
 * token, user and period id in Settings, starts push registration and loads the user's students.
 * When at least one student exists, it selects the first and replaces the app's main page. The
 * constructor also starts loading the available screens into TelasDisponiveis.
 */
using BriviNia.Core;
using BriviNia.Core.Models;
using TorteLin.Helpers;
using TorteLin.Services.DataAcess;
using TorteLin.Services.Mensagem;
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
    /// <summary>
    /// Login ViewModel
    /// Responsavel pela pagina de login
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        #region PROPRIEDADES

        public string usuario { get; set; }

        public string senha { get; set; }

        public string senhaNova { get; set; }

        public string senhaNovaConfirmacao { get; set; }

        /// <summary>
        /// Set to true only when the server's reply contains the text "Senha Alterada".
        /// </summary>
        public bool senhaAlterada { get; set; }
        
        /// <summary>
        /// True only after a login that found at least one student.
        /// </summary>
        public bool logado { get; set; }

        public DisponibilidadeTelas TelasDisponiveis { get; set; }

        #endregion

        #region VARIAVEIS
        /// <summary>
        /// Lookaheads require an uppercase letter, a digit and one of the listed symbols, then the
        /// pattern matches a run of 6 to 30 letters, digits and listed symbols.
        /// </summary>
        public Regex RegexPassword { get; set; } = new Regex(@"(?=.*[A-Z])(?=.*\d)(?=.*[¡!@#$%*¿?\-_.\(\)])[A-Za-z\d¡!@#$%*¿?\-\(\)&]{6,30}");
        /// <summary>
        /// Sent as IdOrganizacao in every login request.
        /// </summary>
        private string idOrganizacao = "YOUR_ORGANIZATION_ID";
        private LoginDataAcessService serviceLogin = new LoginDataAcessService();
        private readonly MensagemService msg = new MensagemService();
        MessagingService messagingService = new MessagingService();
        #endregion

        #region CONSTRUTORES

        public LoginViewModel()
        {
            logado = false;
            // Not awaited, because a constructor cannot await. TelasDisponiveis stays unset until
            // the task finishes and notifies.
            TelaDisponivel();
        }
        #endregion

        #region Tela Disponivel
        public async Task TelaDisponivel()
        {
            await Settings.IconesTela();
            TelasDisponiveis = Settings.TelasDisponiveis;
            NotifyPropertyChanged("TelasDisponiveis");
        }
        #endregion

        /// <summary>
        /// Checks run in order and only the first failure is shown: missing current password, then
        /// a new password that fails RegexPassword (null counts as empty), then a confirmation
        /// mismatch. The request is sent with the stored token only when all checks pass, and the
        /// server's reply is then always displayed.
        /// </summary>
        public async Task AlteraSenha()
        {
            senhaAlterada = false;
            var mensagem = "";
            if(senha == "" || senha == null)
            {
                mensagem = "Insira a antiga senha correta!";
            }
            else if (!RegexPassword.IsMatch(senhaNova ?? ""))
            {
                mensagem = "Insira a nova senha com letras maiúsculas e minúsculas, números e caracteres especiais!";
            }
            else if (senhaNova != senhaNovaConfirmacao)
            {
                mensagem = "Nova senha e a de confirmação não confere!";
            }
            else
            {
                ReqAlteraSenha req = new ReqAlteraSenha();
                req.Token = Settings.Token;
                req.SenhaAtual = senha;
                req.NovaSenha = senhaNova;
                var resultado = await serviceLogin.AlteraSenha(req);
                msg.MostrarMensagem("Alteração de Senha", resultado);
                if (resultado.Contains("Senha Alterada"))
                {
                    senhaAlterada = true;
                }
            }
            if(mensagem != "")
            {
                msg.MostrarMensagem("Alteração de Senha", mensagem);
            }
        }

        public async Task EfetuarLogin(string paginaPrincipal)
        {
            ReqLogin req = new ReqLogin();
            req.IdOrganizacao = this.idOrganizacao;
            req.Usuario = this.usuario;
            req.Senha = this.senha;
            await serviceLogin.EfetuarLogin(req);
            LoginResultado resultado = serviceLogin.resultado;

            // Login is accepted only when the result has text and IsLoginValido returns true;
            // otherwise the server's ResultadoMensagem is shown.
            if (!string.IsNullOrEmpty(resultado.ToString()) && resultado.IsLoginValido())
            {
                // Salva dados localmente
                Settings.Token = resultado.Token;
                Settings.Usuario = resultado.Usuario;
                Settings.IdPeriodoPadraoRenovacao = resultado.Usuario.PeriodoLetivoPadrao.Id;

                // Not awaited: the registration goes on while the students load.
                _ = messagingService.SendRegistrationToServer();
                //Após Logar buscar a lista de alunos do usuario logado e guardar na Lista do Setting e buscar informações do aluno selecionado
                var service = new AlunosDataAcessService();
                var results = await service.BuscarAlunos(true);
                // With no linked students the screen stays on the login page with a message, and
                // logado stays false.
                if (results.Count > 0)
                {
                    logado = true;
                    // The first student returned becomes the selected one, whose Id the list view
                    // models compare against.
                    Settings.AlunoSelecionado = results[0];
                    var page = App.Instance.escolhePagina();
                    // Both App.Current and App.Instance get the same page before the navigation
                    // stack is cleared.
                    App.Current.MainPage = page;
                    App.Instance.MainPage = page;
                    await App.Instance.ClearNavigationAndGoToPage(null);
                }
                else
                {
                    msg.MostrarMensagem("Login", "Nenhum aluno vinculado a este usuário.");
                }
            }
            else
            {
                msg.MostrarMensagem("Login Incorreto", resultado.ResultadoMensagem);
                logado = false;
            }
        }
    }
}
