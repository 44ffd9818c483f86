/*
 * Tests the diary (Tarefas) and online-class (Aulas) screens by logging in, sending text commands
 * through Run and checking the screen text it returns, the captured output in Saida and the
 * records in Api.Store. Expected dates are computed from today, so the seed data and assertions
 * match whatever day the tests run. Each test first reaches the screen through Entrar and a tap,
 * then taps, picks dates or answers alerts in order.
 */
using System;
using System.IO;
using System.Linq;
using BriviNia.Core;
using Xunit;

namespace TorteLin.Tests.Jobs
{
    public class TarefasTests : JobTest
    {
        // The seed's dates follow today: the diary has lessons today (Ciências, História), 3 days ago and 4 days ago.
        static string D(int dias) => DateTime.Today.AddDays(dias).ToShortDateString();

        /// <summary>
        /// Logs in, then opens the diary screen and returns its text, the starting point for most
        /// tests below.
        /// </summary>
        string Tarefas()
        {
            Entrar();
            return Run("tap Tarefas");
        }

        // The file the phone's viewer was asked to open.
        string Aberto(string nome)
        {
            // Takes the last viewer line, so a file opened earlier in the same test cannot be
            // matched.
            var linha = Saida.ToString().Split('\n').Last(l => l.StartsWith("[viewer] "));
            Assert.EndsWith($"{nome} (application/pdf)", linha.TrimEnd());
            // Strips the 9-character "[viewer] " prefix and the trailing " (application/pdf)",
            // leaving only the opened path; LastIndexOf keeps a " (" inside the path from cutting
            // it short.
            return linha.Substring(9, linha.LastIndexOf(" (") - 9);
        }

        [Fact]
        public void Diary_by_class_date_lists_each_day_with_its_entries()
        {
            var tela = Tarefas();
            // Each day header is followed by its entry count, newest day first: today 2, three
            // days ago 1, four days ago 1.
            Assert.Contains($"{D(0)}\n2\n{D(-3)}\n1\n{D(-4)}\n1", tela);
            tela = Run($"tap {D(0)}");
            Assert.Contains("História\nPaulo Souza\nConteúdo: Revolução Industrial\nTarefa de Casa: Pesquisa sobre a máquina a vapor\n" +
                $"Data de Entrega: {D(4)}\nArquivos em anexo", tela);
            Assert.Contains("Ciências\nJuliana Costa\nConteúdo: Cadeias alimentares\nAtividade em Sala: Montagem de uma cadeia alimentar", tela);
        }

        [Fact]
        public void Diary_by_due_date_groups_by_due_date_and_leaves_out_entries_without_one()
        {
            Tarefas();
            var tela = Run("tap Data da Entrega");
            // This tab shows its picker values as yyyy-MM-dd, while list headers use the short
            // date format from D.
            Assert.Contains($"[date #1] {DateTime.Today.AddDays(-6):yyyy-MM-dd}\n[date #2] {DateTime.Today.AddDays(2):yyyy-MM-dd}", tela);
            // Groups are ordered by due date, latest first.
            Assert.Contains($"{D(4)}\n1\n{D(3)}\n1\n{D(1)}\n1", tela);
            tela = Run($"tap {D(1)}");
            Assert.Contains($"Matemática\nRoberto Lima\nConteúdo: Frações equivalentes\nAtividade em Sala: Exercícios 1 a 5 da página 132\n" +
                $"Tarefas: Exercícios 6 a 12 da página 133\nData de Entrega: {D(1)}", tela);
            // The Ciências entry has no due date, so neither due-date group may show it.
            Assert.DoesNotContain("Cadeias alimentares", Run($"tap {D(4)}", $"tap {D(3)}"));
        }

        [Fact]
        public void A_range_follows_the_dates_picked_and_a_start_after_the_end_is_refused()
        {
            Tarefas();
            // Moving the start to three days ago drops the four-days-ago group.
            var tela = Run($"date #1 = {DateTime.Today.AddDays(-3):yyyy-MM-dd}");
            Assert.Contains($"{D(0)}\n2\n{D(-3)}\n1", tela);
            Assert.DoesNotContain(D(-4), tela);

            // A start after the current end raises an alert; after OK the start goes back to its
            // previous value.
            tela = Run($"date #1 = {DateTime.Today.AddDays(1):yyyy-MM-dd}");
            Assert.Contains("ALERT Alerta: Data inicial não pode ser maior que a final! [OK]", tela);
            tela = Run("answer OK");
            Assert.Contains($"[date #1] {DateTime.Today.AddDays(-3):yyyy-MM-dd}", tela);

            // An end before the start raises an alert and restores the end to today, leaving the
            // list as before.
            tela = Run($"date #2 = {DateTime.Today.AddDays(-5):yyyy-MM-dd}");
            Assert.Contains("ALERT Alerta: Data final não pode ser menor que a inicial! [OK]", tela);
            tela = Run("answer OK");
            Assert.Contains($"[date #2] {DateTime.Today:yyyy-MM-dd}", tela);
            Assert.Contains($"{D(0)}\n2\n{D(-3)}\n1", tela);
        }

        [Fact]
        public void A_tab_whose_flag_is_off_is_not_shown()
        {
            // The flag is cleared before login, so only the class-date tab is built.
            Api.Store.Telas.TarefasEntrega = false;
            Assert.Contains("tabs: [Data da Aula]\n", Tarefas());
        }

        [Fact]
        public void A_diary_attachment_is_downloaded_and_opened()
        {
            Tarefas();
            var tela = Run($"tap {D(0)}", "tap Arquivos em anexo");
            Assert.Contains("== Lista de Arquivos ==\nRoteiro da pesquisa\npdf", tela);
            Run("tap Roteiro da pesquisa");
            // The saved file is named after the display title plus .pdf and must match the stored
            // bytes exactly.
            Assert.Equal(Api.Store.Arquivos["roteiro-pesquisa.pdf"], File.ReadAllBytes(Aberto("Roteiro da pesquisa.pdf")));
        }

        [Fact]
        public void Online_classes_list_live_then_recorded_are_marked_received_and_open_links_and_files()
        {
            // The live class began ten minutes ago, whatever the time of day the test runs.
            var aoVivo = Api.Store.Informacoes.Single(i => i.Id == "inf-zoom-01");
            (aoVivo.DataHoraInicio, aoVivo.DataHoraFim) = (DateTime.Now.AddMinutes(-10), DateTime.Now.AddMinutes(40));
            // Log in only after editing the times, so the screen reads the changed class.
            Entrar();
            var tela = Run("tap Aulas");
            Assert.Contains("Aula Ao Vivo\n(Aula já se iniciou!)\nTítulo:Aula ao vivo: Revolução Industrial", tela);
            Assert.Contains("Aula Gravada\nTítulo:Videoaula: frações\nDescrição:Revisão gravada sobre frações.", tela);
            Assert.True(tela.IndexOf("Aula Ao Vivo") < tela.IndexOf("Aula Gravada"));
            // Opening the screen must mark both classes as received for the logged-in user.
            foreach (var id in new[] { "inf-zoom-01", "inf-video-01" })
                Assert.Contains(Api.Store.Marcas, m => m.Id == id && m.IdUsuario == "usr-marcos" && m.Status == EnumeradoresApi.TipoStatusNotificacao.Recebido);

            // Link #2 belongs to the recorded class, whose URL is handed to the launcher.
            Run("tap Link #2");
            Assert.Contains("[launcher] https://videos.example/fracoes", Saida.ToString());
            Run("tap Arquivos", "tap Slides da videoaula");
            Assert.Equal(Api.Store.Arquivos["slides-fracoes.pdf"], File.ReadAllBytes(Aberto("Slides da videoaula.pdf")));
        }
    }
}
