/*
 * Covers login, the stored session, password recovery and change, and logout. Each test checks the
 * screen title or alert text, the Settings state and the server store. SenhaNoServidor reads the
 * responsible user's current password straight from the store, so a test can tell whether the app
 * changed it.
 */
using System.Linq;
using System.Threading;
using Xunit;

namespace TorteLin.Tests.Jobs
{
    public class LoginTests : JobTest
    {
        /// <summary>
        /// Single throws if the e-mail is missing or appears more than once.
        /// </summary>
        string SenhaNoServidor => Api.Store.Usuarios.Single(u => u.Email == Responsavel).Senha;

        [Fact]
        public void Login_opens_the_menu_with_the_students()
        {
            // Screen reads the current screen without sending a command; the app opens on
            // LoginPage.
            Assert.Contains("LoginPage", Phone.Screen());
            var tela = Entrar();
            Assert.Contains("Ana Oliveira", tela);
            Assert.Contains("Bruno Oliveira", tela);
            // Login stores the user, the default re-enrolment period and both students.
            Assert.Equal(("usr-marcos", "per-2026", 2), (Settings.Usuario.Id, Settings.IdPeriodoPadraoRenovacao, Settings.listaAlunos.Count));
        }

        [Fact]
        public void A_stored_user_opens_the_menu_on_the_next_start()
        {
            Entrar();
            // The new Phone uses the same data folder set in the environment, so the saved user
            // skips the login page.
            Phone = new global::Device.Phone(Saida);
            Phone.Start();
            Assert.Contains("== Inicio ==", Phone.Screen());
        }

        [Theory]
        [InlineData("errada")]
        [InlineData("")]
        public void A_wrong_or_empty_password_shows_the_failure_and_stays(string senha)
        {
            var tela = Entrar(Responsavel, senha);
            Assert.Contains("== LoginPage ==", tela);
            Assert.Contains("ALERT Login Incorreto: Usuário ou Senha Inválidos", tela);
            // A refused login stores no user.
            Assert.Null(Settings.Usuario);
        }

        [Fact]
        public void The_password_mask_does_not_change_what_login_sends()
        {
            Run($"type #1 = {Responsavel}", $"type #2 = {Senha}");
            // Waits 2.5 seconds so that any delayed change to the password field has happened
            // before the tap.
            Thread.Sleep(2500);
            Assert.Contains("== Inicio ==", Run("tap Entrar"));
        }

        [Fact]
        public void Forgot_password_mails_a_new_one_and_returns_to_login()
        {
            Run("tap Esqueci minha senha", $"type #1 = {Responsavel}");
            Assert.Contains("ALERT Restaurar Senha: Uma nova senha foi enviada", Run("tap Restaurar Senha"));
            Assert.Contains("== LoginPage ==", Run("answer Ok"));
            // Exactly one e-mail is sent, and it contains the password the server now holds.
            Assert.Contains(SenhaNoServidor, Assert.Single(Api.Store.Emails).Texto);
            // The mailed password must work for a normal login.
            Assert.Contains("== Inicio ==", Entrar(Responsavel, SenhaNoServidor));
        }

        [Fact]
        public void Forgot_password_for_an_unknown_user_stays_on_the_page()
        {
            Run("tap Esqueci minha senha", "type #1 = ninguem@exemplo.com.br");
            Assert.Contains("ALERT Restaurar Senha: Usuário Inválido", Run("tap Restaurar Senha"));
            Assert.Contains("== Restaurar Senha ==", Run("answer Ok"));
            // An unknown user leaves the stored password untouched.
            Assert.Equal(Senha, SenhaNoServidor);
        }

        [Fact]
        public void Changing_the_password_stores_it_and_closes_the_app()
        {
            Entrar();
            // Field #1 is the current password, #2 the new one and #3 its confirmation.
            Run("tap Configurações", $"type #1 = {Senha}", "type #2 = Nova@123", "type #3 = Nova@123");
            Assert.Contains("== (the app is closed) ==", Run("tap Alterar Senha"));
            Assert.Equal("Nova@123", SenhaNoServidor);
        }

        [Theory]
        [InlineData("", "Nova@123", "Nova@123", "Insira a antiga senha correta!")]
        [InlineData(Senha, "semregra1", "semregra1", "Insira a nova senha com letras maiúsculas")]
        [InlineData(Senha, "Nova@123", "Nova@124", "Nova senha e a de confirmação não confere!")]
        [InlineData("errada", "Nova@123", "Nova@123", "Senha atual incorreta")]
        public void A_refused_password_change_says_why_and_keeps_the_password(string atual, string nova, string confirmacao, string mensagem)
        {
            Entrar();
            Run("tap Configurações", $"type #1 = {atual}", $"type #2 = {nova}", $"type #3 = {confirmacao}");
            var tela = Run("tap Alterar Senha");
            Assert.Contains($"ALERT Alteração de Senha: {mensagem}", tela);
            Assert.Contains("== Configurações ==", tela);
            Assert.Equal(Senha, SenhaNoServidor);
        }

        [Fact]
        public void Logout_asks_first_then_clears_the_user_and_opens_login()
        {
            Entrar();
            Run("tap Configurações", "tap Sair");
            // "Não" keeps the user logged in on the settings page.
            Assert.Contains("== Configurações ==", Run("answer Não"));
            // "Sim" clears the user and the selected student.
            Assert.Contains("== LoginPage ==", Run("tap Sair", "answer Sim"));
            Assert.Null(Settings.Usuario);
            Assert.Null(Settings.AlunoSelecionado);
        }

        [Fact]
        public void The_settings_page_shows_the_version_from_the_manifest()
        {
            Entrar();
            Assert.Contains("Versão\n1.0", Run("tap Configurações"));
        }
    }
}
