/*
 * End-to-end tests for the contact page and the institutional survey (CPA). The contact buttons
 * must reach the dialer and launcher and follow the screen flags. Survey answers must be saved to
 * Api.Store.RespostasEnquete and counted on the screen. Contagem reduces a survey screen to its
 * "answered of total" counter, and Respondida seeds answers before login so a test can start
 * partway through the survey.
 */
using System.Linq;
using System.Text.RegularExpressions;
using WebApi;
using Xunit;

namespace TorteLin.Tests.Jobs
{
    public class FaleConoscoCpaTests : JobTest
    {
        const string Enquete = "tap Avaliação Institucional 2026";

        /// <summary>
        /// Turns "== Seção do Questionário ==\n6\nde\n7\n" into "6 de 7". When there is no match it
        /// returns the whole screen, so a failing Assert.Equal prints what was shown.
        /// </summary>
        static string Contagem(string tela) =>
            Regex.Match(tela, @"== Seção do Questionário ==\n(\d+)\nde\n(\d+)\n") is var m && m.Success ? $"{m.Groups[1]} de {m.Groups[2]}" : tela;

        /// <summary>
        /// Id joins question and discipline, so one question answered for several disciplines gets
        /// distinct entries. Opcao is always 1.
        /// </summary>
        void Respondida(string pergunta, string disciplina = null, string texto = null) =>
            Api.Store.RespostasEnquete.Add(new RespEnq { Id = pergunta + disciplina, IdAluno = "alu-ana", IdPergunta = pergunta, IdDisciplina = disciplina, Opcao = 1, Texto = texto });

        [Fact]
        public void Fale_conosco_opens_the_dialer_and_the_launcher()
        {
            Entrar();
            Run("tap Fale Conosco", "tap (00) 5555-0100", "tap WhatsApp", "tap Dúvidas?");
            var saida = Saida.ToString();
            Assert.Contains("[dialer] 5550100000", saida);
            Assert.Contains("[launcher] https://api.whatsapp.com/send/?phone=5550100001&text=", saida);
            Assert.Contains("[launcher] http://bit.ly/EXEMPLODUVIDAS", saida);
        }

        [Fact]
        public void Each_contact_button_follows_its_flag()
        {
            (Api.Store.Telas.FaleConoscoGoogleMeet, Api.Store.Telas.FaleConoscoNumero) = (true, false);
            Entrar();
            var tela = Run("tap Fale Conosco");
            // With FaleConoscoNumero off, the phone number is not shown, while the Google Meet
            // button appears.
            Assert.DoesNotContain("(00) 5555-0100", tela);
            Run("tap Google Meet");
            Assert.Contains("[launcher] https://meet.google.com/", Saida.ToString());
        }

        [Fact]
        public void Cpa_lists_the_surveys_and_saves_an_answer()
        {
            Entrar();
            Assert.Contains("Avaliação Institucional 2026 | 0 de 7 Perguntas Respondidas.", Run("tap CPA"));
            var tela = Run(Enquete);
            Assert.Equal("0 de 7", Contagem(tela));
            Assert.Contains("Infraestrutura - Como você avalia a biblioteca da escola?", tela);
            Assert.DoesNotContain("ALERT", tela);
            Assert.Equal("1 de 7", Contagem(Run("pick #1 = Boa")));
            // Picking "Boa" in the first question is saved as option 2, and the on-screen counter
            // rises right away.
            Assert.Contains(Api.Store.RespostasEnquete, r => r.IdPergunta == "prg-01" && r.Opcao == 2);
            // Going back, the survey list shows the new count too.
            Assert.Contains("1 de 7 Perguntas Respondidas.", Run("back"));
        }

        [Fact]
        public void The_completion_message_shows_once_the_last_question_is_answered()
        {
            Respondida("prg-01");
            Respondida("prg-02");
            Respondida("prg-03", texto: "Mais livros");
            foreach (var d in new[] { "dis-por", "dis-mat", "dis-cie" })
                Respondida("prg-04", d);
            Entrar();
            var tela = Run("tap CPA", Enquete);
            Assert.Equal("6 de 7", Contagem(tela));
            Assert.DoesNotContain("QUESTIONÁRIO COMPLETO", tela);
            // The last answer brings the count to 7 of 7 and only then shows the completion alert.
            tela = Run("pick #11 = Sim");
            Assert.Equal("7 de 7", Contagem(tela));
            Assert.Contains("ALERT QUESTIONÁRIO COMPLETO", tela);
        }

        [Fact]
        public void A_text_only_question_with_no_size_saves_the_typed_text()
        {
            var opcao = Api.Store.Enquetes[0].Grupos[0].perguntas.Single(p => p.Id == "prg-03").opcoes[0];
            (opcao.temTexto, opcao.tamanhoTexto) = (false, 0);
            Entrar();
            // An empty pick on #6 raises an alert that "answer Ok" dismisses before the text is
            // typed.
            Run("tap CPA", Enquete, "pick #1 = Boa", "tap #2", "pick #6 = ", "answer Ok", "type #7 = Mais livros", "tap Salvar");
            Assert.Contains(Api.Store.RespostasEnquete, r => r.IdPergunta == "prg-03" && r.Texto == "Mais livros");
        }

        [Fact]
        public void A_multiple_choice_question_counts_while_any_option_is_checked()
        {
            Entrar();
            Run("tap CPA", Enquete, "pick #1 = Boa");
            // A second checked option leaves the count at 2. Unchecking #2 while #4 is still
            // checked keeps it at 2, unchecking #4 as well drops it to 1, and checking #3 raises
            // it again.
            Assert.Equal(new[] { "2 de 7", "2 de 7", "2 de 7", "1 de 7", "2 de 7" },
                new[] { "tap #2", "tap #4", "tap #2", "tap #4", "tap #3" }.Select(c => Contagem(Run(c))));
            // After the toggles only one answer remains stored for prg-02, that of the option
            // still checked.
            Assert.Equal(new short[] { 2 }, Api.Store.RespostasEnquete.Where(r => r.IdPergunta == "prg-02").Select(r => r.Opcao));
        }
    }
}
