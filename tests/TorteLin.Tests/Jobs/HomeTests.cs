/*
 * Drives the main menu end to end. Each test logs in with Entrar, sends text commands through Run,
 * and then checks three things: the screen text that comes back, the console lines captured in
 * Saida (launcher, viewer, clipboard, toast), and the server store in Api. Topo gives the type
 * name of the page on top of the Xamarin.Forms navigation stack, so a test can tell which screen a
 * tap opened. Changes to the server store are made before Entrar when the data is read during
 * login or student selection. A screen-flag change also needs a fresh Phone started first.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace TorteLin.Tests.Jobs
{
    public class HomeTests : JobTest
    {
        /// <summary>
        /// The last entry of the navigation stack is the most recently pushed page, so this is the
        /// page now shown; only its type name is compared.
        /// </summary>
        string Topo => Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Last().GetType().Name;

        // Bruno's only pending document counts as delivered, so his re-enrolment is open.
        void BrunoLiberado() => Api.Store.Debitos.First(d => d.IdAluno == "alu-bruno").DataHoraEnvioDocumento = DateTime.Now;

        [Fact]
        public void Swiping_to_a_student_reloads_the_notices_and_flags_and_his_photo_downloads()
        {
            // Done before any student is selected, so the flags read for the second student
            // already see the delivered document.
            BrunoLiberado();
            // Right after login the first student is selected, and she still has a pending
            // document: the notice is listed and no re-enrolment banner is offered.
            var ana = Entrar();
            Assert.Contains("Documentos pendentes", ana);
            Assert.DoesNotContain("Rematrícula", ana);
            var bruno = Run("tap Bruno Oliveira");
            Assert.DoesNotContain("Documentos pendentes", bruno);
            Assert.Contains("Reunião de pais e mestres", bruno);
            Assert.Contains("Rematrícula", bruno);
            Run("tap foto-bruno.png");
            // Takes the last "[viewer] " line and its second space-separated word, which is the
            // local path the photo was saved to; a path with a space in it would be cut short
            // here.
            var baixado = Saida.ToString().Split('\n').Last(l => l.StartsWith("[viewer] ")).Split(' ')[1];
            // The saved file must match the server's stored bytes exactly, not just exist.
            Assert.Equal(Api.Store.Arquivos["foto-bruno.png"], File.ReadAllBytes(baixado));
            Assert.DoesNotContain("Rematrícula", Run("tap Ana Oliveira"));
            // Each selection shows the enrolment number once in parentheses, however often it is picked.
            Run("tap Bruno Oliveira", "tap Ana Oliveira");
            Assert.Equal("(2026.0142)", Settings.AlunoSelecionado.Matricula);
        }

        [Fact]
        public void Rematricula_banner_opens_the_link_with_token_period_user_and_student()
        {
            BrunoLiberado();
            Entrar();
            Assert.Contains("== popup RematriculaPage ==", Run("tap Bruno Oliveira", "tap Rematrícula"));
            Run("tap Banner_Rematricula.png");
            // The link carries the one token the server issued (Single fails on zero or several),
            // then the period, user and student ids in that order. It is checked in the captured
            // output, not on the screen.
            Assert.Contains($"[launcher] https://www.matriculas-escola.example/renovacaomatricula/regular/?Token={Api.Store.Tokens.Keys.Single()}&IDPeriodoLetivoPadrao=per-2026&IDUsuarioWebApi=usr-marcos&IdAluno=alu-bruno", Saida.ToString());
        }

        [Fact]
        public void Picking_a_period_reloads_its_students()
        {
            Entrar();
            // Picker #1 is the period picker; the older period shows its own class and leaves out
            // the second student, who has no enrolment there.
            var tela = Run("pick #1 = 2025");
            Assert.Contains("Turma: 6º Ano A", tela);
            Assert.DoesNotContain("Bruno", tela);
            Assert.Contains("Bruno Oliveira", Run("pick #1 = 2026"));
        }

        [Fact]
        public void A_period_with_no_students_rolls_back_with_a_message()
        {
            Entrar();
            // Every enrolment of the older period is removed after login, so the picker still
            // offers that period but loading its students finds none.
            Api.Store.Matriculas.RemoveAll(m => m.IdPeriodoLetivo == "per-2025");
            Assert.Contains("ALERT : Esse Período Letivo não pode ser acessado!", Run("pick #1 = 2025"));
            // Dismissing the alert puts the picker back on the current period, and the default
            // period kept in Settings is rolled back as well.
            var tela = Run("answer ok");
            Assert.Contains("[picker #1] 2026", tela);
            Assert.Contains("Bruno Oliveira", tela);
            Assert.Equal("2026", Settings.Usuario.PeriodoLetivoPadrao.NomePeriodo);
        }

        [Fact]
        public void A_notice_opens_its_page_and_a_finance_notice_its_charge()
        {
            Entrar();
            Assert.Contains("Entregue na secretaria os documentos pendentes", Run("tap Documentos pendentes"));
            Assert.Equal("InformacaoPage", Topo);
            // "back" returns to the menu first, because the finance notice is tapped from there;
            // it opens the charge detail, marked overdue.
            Assert.Contains("Mensalidade 11/2026\nAtrasado!", Run("back", "tap Mensalidade 11/2026 em aberto"));
            Assert.Equal("FinanceiroDetalhePage", Topo);
        }

        [Fact]
        public void A_finance_notice_with_no_matching_charge_shows_the_notice()
        {
            // Pointing the notice's LinkExterno at an id no charge carries makes the charge lookup
            // come back empty, so the app falls back to the notice page.
            Api.Store.Informacoes.First(i => i.Id == "inf-fin-01").LinkExterno = "fin-apagado";
            Entrar();
            Assert.Contains("A mensalidade de novembro está vencida.", Run("tap Mensalidade 11/2026 em aberto"));
            Assert.Equal("InformacaoPage", Topo);
        }

        [Fact]
        public void Each_menu_tile_opens_its_screen()
        {
            Entrar();
            // Each pair is a tile caption and the page type expected on top; four tiles share
            // ListaInformacaoPage. "back" after each tap means every tile is tapped from the menu,
            // and a tile that opens nothing leaves Topo at MenuPage and fails on that pair.
            foreach (var (tile, pagina) in new[] {
                ("Financeiro", "FinanceiroPage"), ("Notas", "NotasPage"), ("Horário", "GradeHorariaPage"), ("Faltas", "FaltasPage"),
                ("Catraca", "DiaAlunoPage"), ("Provas", "ListaInformacaoPage"), ("Tarefas", "TarefaPage"), ("Ocorrências", "OcorrenciasListaPage"),
                ("Professores", "AreaProfessorListaPage"), ("Calendário", "CalendarioPage"), ("Eventos", "ListaInformacaoPage"),
                ("Informativo", "ListaInformacaoPage"), ("Alertas", "ListaInformacaoPage"), ("Documentos", "DocumentosPage"),
                ("Solicitar Documentos", "DocumentosSolicitacaoPage"), ("Aulas", "AulasPage"), ("Fale Conosco", "FaleConosco"),
                ("CPA", "CPAPage"), ("GSuite", "GSuite"), ("Configurações", "ConfiguracoesPage") })
            {
                Run($"tap {tile}");
                Assert.Equal(pagina, Topo);
                Run("back");
            }
        }

        [Fact]
        public void A_flag_hides_its_tile_and_tab()
        {
            // Both flags are turned off in the server store before any fetch the assertions depend
            // on.
            Api.Store.Telas.Financeiro = Api.Store.Telas.GSuite = false;
            // The tabs follow the flags kept from the last start (the login screen fetched them before the change), so the app is opened again.
            Phone = new global::Device.Phone(Saida);
            Phone.Start();
            var tela = Entrar();
            // With the finance flag off, the tab bar holds only these three tabs.
            Assert.Contains("tabs: [Inicio] | Notas | Tarefas", tela);
            Assert.DoesNotContain("GSuite", tela);
            // Wrapped in newlines so it matches only a line that is exactly the tile caption, not
            // other text containing the word.
            Assert.DoesNotContain("\nFinanceiro\n", tela);
        }

        [Fact]
        public void Portals_and_libraries_open_in_the_launcher()
        {
            // Turns on two flags so the portal tiles appear on the menu.
            Api.Store.Telas.PositivoON = Api.Store.Telas.EAD = true;
            Entrar();
            Run("tap PositivoON", "tap Portal EaD", "tap Biblioteca Virtual", "tap Minha Biblioteca");
            // Library pages are served from the same server under /files/ instead of /api/; a base
            // address ending in ".../api/" becomes ".../files/".
            var files = Api.BaseAddress.Replace("/api/", "/files/");
            // The launcher lines must come in the same order as the taps; Substring(11) strips the
            // eleven characters of "[launcher] ".
            Assert.Equal(new[] { "http://www.positivoon.com.br/", "https://ead.faculdade.example/login/index.php?loginredirect=1",
                files + "biblioteca-virtual-mat-ana-2026.html", files + "minhabiblioteca-mat-ana-2026.html" },
                Saida.ToString().Split('\n').Where(l => l.StartsWith("[launcher] ")).Select(l => l.Substring(11)));
        }

        [Fact]
        public void A_refused_library_sign_on_shows_the_error_and_opens_nothing()
        {
            Entrar();
            // Changed after login, so the menu still loads; only the library sign-on then meets
            // the altered enrolment situation.
            Api.Store.Matriculas.First(m => m.Id == "mat-ana-2026").Situacao = "T";
            var tela = Run("tap Biblioteca Virtual");
            Assert.Contains("ALERT ERRO DalsanoBibliotecaVirtual: ", tela);
            // The refusal surfaces as an alert, with no crash line and no launched link anywhere
            // in the output.
            Assert.DoesNotContain("[crash]", tela);
            Assert.DoesNotContain("[launcher]", Saida.ToString());
        }

        [Fact]
        public void GSuite_shows_and_copies_the_credentials_and_opens_gmail_and_classroom()
        {
            Entrar();
            Assert.Contains("ana.oliveira@estudante.faculdade.example", Run("tap GSuite"));
            Run("tap Copiar e-mail", "tap Copiar senha", "tap Acessar E-mail", "tap Acessar Classroom");
            var saida = Saida.ToString();
            // Each clipboard line must be followed directly by its toast, so each copy is checked
            // together with its confirmation.
            foreach (var linha in new[] { "[clipboard] ana.oliveira@estudante.faculdade.example\n[toast] E-mail copiado para a área de transferência",
                "[clipboard] <SENHA_PADRAO>\n[toast] Senha copiada para a área de transferência", "[launcher] https://mail.google.com/", "[launcher] https://classroom.google.com/" })
                Assert.Contains(linha, saida);
        }

        [Fact]
        public void Back_returns_to_the_first_tab_then_asks_before_leaving()
        {
            Entrar();
            // "Notas #2" is the second element with that caption, the tab rather than the tile;
            // "back" from that tab returns to the first tab.
            Assert.Contains("tabs: [Inicio]", Run("tap Notas #2", "back"));
            // A second "back" on the first tab asks before leaving instead of closing at once.
            Assert.Contains("ALERT Atenção: Você deseja sair do aplicativo? [Sim] [Não]", Run("back"));
            // Answering "Não" closes the question with no further alert, and the menu stays on
            // top.
            Assert.DoesNotContain("ALERT", Run("answer Não"));
            Assert.Equal("MenuPage", Topo);
        }
    }
}
