/*
 * Checks the grades screens for the first student. Linha reaches into the tabbed grades page's
 * current view model to read one subject row. This lets the colour properties be checked directly,
 * not only the rendered text. Other tests read the grid text, the per-stage list, and the PDFs
 * opened by the viewer through Arquivo. The screen flags and the grade records are changed in the
 * server store before login.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BriviNia.Core.Models;
using TorteLin.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace TorteLin.Tests.Jobs
{
    public class NotasTests : JobTest
    {
        // Ana's 2026 grades in the seed: Português fails (5,0 in the 1st stage, REPROVADO), Matemática
        // passes, Ciências has no 4th-stage grade yet (CURSANDO); the pass mark is 6,0.
        NotasFinais Linha(string disciplina)
        {
            // The tabbed grades page is on top; its current page's binding context holds the
            // overall rows, and Single fails if a subject is missing or repeated.
            var notas = (TabbedPage)Application.Current.MainPage.Navigation.NavigationStack.Last();
            return ((NotasGeraisViewModel)notas.CurrentPage.BindingContext).listNotas.Single(n => n.Disciplina.Nome == disciplina);
        }


        [Fact]
        public void Overall_grades_show_the_stages_by_subjects_grid()
        {
            Entrar();
            var tela = Run("tap Notas");
            Assert.Contains("tabs: [Geral] | Por Etapa", tela);
            Assert.Contains("1º Bimestre\n2º Bimestre\n3º Bimestre\n4º Bimestre", tela);
            Assert.Contains("Português\nMatemática\nCiências\nHistória", tela);
            // The cells are pinned in order, ending with the final result, so any shift of a
            // column breaks the match.
            Assert.Contains("  - 5,0 | --- | 6,0 | 6,0 | 5,5 | --- | 5,0 | 5,0 | 8 | 5,4 | --- | 5,4 | REPROVADO", tela);
            Assert.Contains("  - 7,0 | --- | 6,5 | --- | 8,0 | --- | --- | --- | 1 | 7,2 | --- | 7,2 | CURSANDO", tela);
        }

        [Fact]
        public void Grades_are_coloured_by_the_pass_mark_and_the_result()
        {
            Entrar();
            Run("tap Notas");
            var reprovado = Linha("Português");
            // Stage marks under the 6,0 pass mark are red and the rest black; the result is red
            // when failed.
            Assert.Equal(("Red", "Black", "Red", "Red"), (reprovado.corMediaE1, reprovado.corMediaE2, reprovado.corMediaE3, reprovado.corResultado));
            Assert.Equal(("Red", "Red"), (reprovado.corMedia, reprovado.corMediaFinal));
            var aprovado = Linha("Matemática");
            // A passed subject's result is green.
            Assert.Equal(("Black", "Black", "Green"), (aprovado.corMediaE1, aprovado.corMedia, aprovado.corResultado));
            var cursando = Linha("Ciências");
            // A missing 4th-stage mark shows as "---" in black, and a result still in progress
            // stays black.
            Assert.Equal(("---", "Black", "Black"), (cursando.B4MediaFinal, cursando.corMediaE4, cursando.corResultado));
        }

        [Fact]
        public void Grades_per_stage_list_the_picked_stage()
        {
            Entrar();
            Run("tap Notas");
            // The per-stage tab opens on the first stage, with an empty recovery mark.
            Assert.Contains("[picker #1 Selecione uma Etapa] 1º Bimestre\nPortuguês\nNota: 5,0\nRec.:\nFaltas: 2", Run("tap Por Etapa"));
            Assert.Contains("Português\nNota: 4,5\nRec.: 6,0\nFaltas: 1", Run("pick #1 = 2º Bimestre"));
        }

        [Fact]
        public void Report_card_and_performance_sheet_are_downloaded_and_opened()
        {
            Entrar();
            // Picking a stage after tapping Boletim downloads both the report card and the
            // performance sheet for that stage.
            Run("tap Notas", "tap Boletim", "pick #1 = 3º Bimestre");
            // Arquivo reads the last viewer PDF with that name as Latin-1 text.
            Assert.Contains("Boletim Escolar", Arquivo("Boletim.PDF"));
            Assert.Contains("Português: 1ª 5,0 | 2ª 6,0 | 3ª 5,5 | 4ª 5,0", Arquivo("Boletim.PDF"));
            Assert.Contains("Ficha de Aproveitamento - 3º Bimestre", Arquivo("FichaAproveitamento.PDF"));
            Run("tap Por Etapa", "pick #1 = 2º Bimestre", "tap Ficha Aproveitamento");
            Assert.Contains("Ficha de Aproveitamento - 2º Bimestre", Arquivo("FichaAproveitamento.PDF"));
        }

        [Fact]
        public void Tabs_and_buttons_follow_the_screen_flags()
        {
            (Api.Store.Telas.NotasDetalhada, Api.Store.Telas.Boletim, Api.Store.Telas.FichaAproveitamento) = (false, false, false);
            Entrar();
            var tela = Run("tap Notas");
            // A newline is appended so the tabs line matches even when it is the last line of the
            // screen.
            Assert.Contains("tabs: [Geral]\n", tela + "\n");
            Assert.DoesNotContain("Boletim]", tela);
            Assert.DoesNotContain("Ficha de Aproveitamento", tela);
        }

        [Fact]
        public void Grades_not_entered_yet_go_through_GradesError()
        {
            // With no grade records for the enrolment, the screen shows the error alert and then
            // the empty message.
            Api.Store.Notas.RemoveAll(n => n.IdMatricula == "mat-ana-2026");
            Entrar();
            var tela = Run("tap Notas");
            Assert.Contains("ALERT ERRO: Disciplinas ainda não foram inseridas!", tela);
            Assert.Contains("Ops! Nenhuma nota foi encontrada.", tela);
        }
    }
}
