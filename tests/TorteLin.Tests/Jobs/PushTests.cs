/*
 * Covers device-token handling, push registration, and the notifications raised by "push"
 * commands. Checks read Settings, the server's device records, the notification hub's
 * installations and the host's notification list. NoHub asks the hub client for an installation
 * and returns null when the lookup task has faulted. Tapping a notification is expected to open a
 * page and select the student its id names.
 */
using System.Linq;
using Android.StandIn;
using Firebase.Messaging;
using Microsoft.Azure.NotificationHubs;
using Xunit;

namespace TorteLin.Tests.Jobs
{
    public class PushTests : JobTest
    {
        /// <summary>
        /// A push command: title, text, body, icon keyword, page keyword and id, separated by
        /// semicolons.
        /// </summary>
        const string Frequencia = "push title=Frequência; text=Bruno entrou; body=Bruno entrou às 07:10; icon=frequencia; page=frequencia; id=alu-bruno";

        /// <summary>
        /// Blocks on the lookup through Result; a faulted task means no installation, and null is
        /// returned.
        /// </summary>
        static Installation NoHub(string id)
        {
            var t = NotificationHubClient.CreateClientFromConnectionString("", "PrismaNotification").GetInstallationAsync(id);
            return t.IsFaulted ? null : t.Result;
        }

        [Fact]
        public void The_start_restores_the_device_token_and_a_new_token_replaces_it()
        {
            // Starting the app already produced a device token.
            var token = Settings.DeviceToken;
            Assert.False(string.IsNullOrEmpty(token));
            Settings.DeviceToken = null;
            Phone = new global::Device.Phone(Saida);
            // A restart with the token cleared must bring the same token back.
            Phone.Start();
            Assert.Equal(token, Settings.DeviceToken);
            FirebaseMessaging.Instance.DeleteToken();
            // A new token is requested, and "screen" runs the phone once so it reaches Settings.
            FirebaseMessaging.Instance.GetToken();
            Run("screen");
            Assert.NotEqual(token, Settings.DeviceToken);
        }

        [Fact]
        public void Login_registers_the_device_and_logout_removes_it()
        {
            Entrar();
            var d = Assert.Single(Api.Store.Dispositivos);
            // Login stores one Android device for the user under the notification token, not
            // marked for removal.
            Assert.Equal(("usr-marcos", Settings.TokenNotificacao, "ANDROID", false), (d.IdUsuario, d.TokenDispositivo, d.TipoDispositivo, d.removerDispositivo));
            // The hub installation for that device must push to the current device token.
            Assert.Equal(Settings.DeviceToken, NoHub(d.TokenDispositivo).PushChannel);
            Assert.DoesNotContain("Erro ao registrar", Saida.ToString());
            Run("tap Configurações", "tap Sair", "answer Sim");
            Assert.Empty(Api.Store.Dispositivos);
            // Logout removes the device from both the server and the hub.
            Assert.Null(NoHub(d.TokenDispositivo));
        }

        [Fact]
        public void A_registration_refused_before_the_token_came_is_made_when_the_menu_shows_again()
        {
            var token = Settings.DeviceToken;
            // Without a device token, registration is refused at login and nothing is stored.
            Settings.DeviceToken = null;
            Entrar();
            Assert.Empty(Api.Store.Dispositivos);
            Settings.DeviceToken = token;
            // Returning to the menu retries the registration, now with the token restored.
            Run("tap Configurações", "back");
            Assert.Equal(token, NoHub(Assert.Single(Api.Store.Dispositivos).TokenDispositivo).PushChannel);
        }

        [Fact]
        public void A_push_message_shows_a_notification()
        {
            Entrar();
            Assert.Contains("notification #1: Frequência - Bruno entrou", Run(Frequencia));
            var n = Assert.Single(Host.Notifications);
            // The body becomes the expanded text, and the icon keyword picks the large icon.
            Assert.Equal(("Bruno entrou às 07:10", "notification_frequencia"), (n.BigText, n.LargeIcon));
        }

        [Fact]
        public void Tapping_the_notification_opens_its_page_for_its_student()
        {
            Entrar();
            Run(Frequencia);
            // Tapping opens the page for the student in the id and removes the notification.
            var tela = Run("notification 1");
            Assert.Contains("== Catraca ==", tela);
            Assert.Contains("Aluno: Bruno Oliveira", tela);
            Assert.Empty(Host.Notifications);
        }

        [Fact]
        public void Two_notifications_each_open_their_own_page()
        {
            Entrar();
            // Notifications are numbered in arrival order, so the second one is the notice.
            Run(Frequencia, "push title=Aviso; text=Reunião; body=B; icon=nenhum; page=avisos; id=inf-aviso-01");
            Assert.Contains("== InformacaoPage ==\nReunião de pais e mestres", Run("notification 2"));
            Assert.Contains("== Catraca ==", Run("back", "notification 1"));
        }

        [Theory]
        [InlineData("Avisos", "inf-aviso-01", "== InformacaoPage ==\nReunião de pais e mestres", "alu-ana")]
        [InlineData("professor", "inf-pub-01", "== InformacaoPage ==\nExperimento de Ciências", "alu-ana")]
        [InlineData("ocorrencias", "alu-bruno", "== Ocorrências ==", "alu-bruno")]
        [InlineData("financeirolista", "alu-bruno", "== Financeiro ==", "alu-bruno")]
        [InlineData("financeirodetalhe", "alu-bruno;fin-bruno-2026-12", "== Financeiro Detalhado ==", "alu-bruno")]
        [InlineData("financeirodetalhe", "alu-bruno;fin-nenhum", "== Inicio ==", "alu-bruno")]
        [InlineData("aulas", "alu-bruno", "== Aulas Online ==", "alu-bruno")]
        [InlineData("boletim", "alu-bruno", "== Inicio ==", "alu-ana")]
        public void The_page_named_opens_and_the_student_is_selected(string pagina, string id, string esperado, string aluno)
        {
            Entrar();
            Run($"push title=T; text=X; body=B; icon=nenhum; page={pagina}; id={id}");
            Assert.Contains(esperado, Run("notification 1"));
            Assert.Equal(aluno, Settings.AlunoSelecionado.Id);
        }

        [Fact]
        public void The_icon_keyword_picks_the_large_icon()
        {
            // Each keyword is paired with the expected icon suffix; the unaccented "noticia" and
            // an unknown keyword both fall back to the logo.
            var icones = new[] { ("Alerta", "alert"), ("notícia", "news"), ("noticia", "logo"), ("evento", "event"), ("comunicado", "comunicado"), ("prova", "prova"),
                ("feriado", "recesso"), ("recesso", "recesso"), ("financeiro", "financeiro"), ("ocorrencias", "ocorrencia"), ("frequencia", "frequencia"), ("outro", "logo") };
            foreach (var (icone, _) in icones)
                Run($"push title={icone}; text=X; body=B; icon={icone}");
            // The icons must come in the same order as the pushes.
            Assert.Equal(icones.Select(i => "notification_" + i.Item2), Host.Notifications.Select(n => n.LargeIcon));
        }
    }
}
