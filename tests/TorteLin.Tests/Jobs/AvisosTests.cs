/*
 * End-to-end tests for the announcement screens. Each test logs in through Entrar and then drives
 * the app with text commands given to Run: tap, back, type, pick, photo and answer. Run returns
 * the rendered screen text. Device actions write tagged lines such as [viewer] and [launcher] to
 * Saida, and the fake server's state in Api.Store shows what the app sent, including read and
 * received marks, replies and uploaded files.
 */
using System.IO;
using System.Linq;
using Xunit;
using static BriviNia.Core.EnumeradoresApi;

namespace TorteLin.Tests.Jobs
{
    public class AvisosTests : JobTest
    {
        const string Publicacao = "Experimento de Ciências";

        /// <summary>
        /// Checks whether the app recorded a status mark for the item and user. The default user is
        /// the one the tests expect after a plain Entrar().
        /// </summary>
        bool Marcada(string id, TipoStatusNotificacao status, string usuario = "usr-marcos") =>
            Api.Store.Marcas.Any(m => m.Id == id && m.IdUsuario == usuario && m.Status == status);

        string Foto()
        {
            // The file is rewritten with the same bytes on each call, so reading it again later
            // returns exactly what was uploaded.
            var f = Path.Combine(Path.GetTempPath(), "tortelin-foto.png");
            File.WriteAllBytes(f, new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
            return f;
        }

        [Fact]
        public void Provas_lists_the_students_exams_and_marks_them_received()
        {
            Entrar();
            var tela = Run("tap Provas");
            Assert.Contains("== Cronograma de Provas ==", tela);
            Assert.Contains("Prova de recuperação de Português", tela);
            Assert.Contains($"{System.DateTime.Today.AddDays(1):dd/MM/yyyy} 08:00", tela);
            // Just listing the exams is enough to mark them as received.
            Assert.True(Marcada("inf-prova-01", TipoStatusNotificacao.Recebido));
        }

        [Fact]
        public void Lists_keep_their_types_dates_and_student()
        {
            Entrar();
            var provas = Run("tap Provas");
            Assert.Contains("Prova de Ciências", provas);
            Assert.DoesNotContain("Prova bimestral de Matemática", provas);
            Assert.DoesNotContain("Avaliação final de Física", provas);
            Assert.DoesNotContain("Horário especial", provas);
            var eventos = Run("back", "tap Eventos");
            // An event whose end has passed keeps its title with "(Encerrado)" appended.
            Assert.Contains("Feira de ciências (Encerrado)", eventos);
            Assert.Contains("Festa de encerramento", eventos);
            Assert.Contains("Documentos pendentes", Run("back", "tap Alertas"));
            // Tapping the other student's name switches the screens to that student, whose alerts
            // list is empty.
            var vazia = Run("back", "tap Bruno Oliveira", "tap Alertas");
            Assert.Contains("Nenhuma item foi encontrado neste período.", vazia);
            Assert.DoesNotContain("Documentos pendentes", vazia);
        }

        [Fact]
        public void Detail_shows_files_replies_and_links_and_marks_it_read()
        {
            Entrar("ana.oliveira@aluno.exemplo.com.br");
            var tela = Run($"tap {Publicacao}");
            Assert.Contains("Responda com o relatório do experimento", tela);
            // The reply row joins its parts with " | ": the text, the attachment link, then the
            // teacher's verdict and note.
            Assert.Contains("Segue o relatório do experimento. | Ver Arquivos Anexos... | Observação sobre a resposta: | Correta | Muito bem, Ana!", tela);
            // Opening the detail marks the publication as read for the logged-in student's id.
            Assert.True(Marcada("inf-pub-01", TipoStatusNotificacao.Lido, "alu-ana"));
            Run("tap Roteiro do experimento");
            // Opening an attachment hands the downloaded file to the viewer, and the file is named
            // after the link's caption plus its extension.
            Assert.Contains("[viewer] ", Saida.ToString());
            Assert.Contains("Roteiro do experimento.pdf", Saida.ToString());
            // A link in an event's detail opens through the launcher with the URL unchanged.
            Run("back", "tap Eventos", "tap Festa de encerramento", "tap https://escola.example/festa-encerramento");
            Assert.Contains("[launcher] https://escola.example/festa-encerramento", Saida.ToString());
        }

        [Fact]
        public void Reply_uploads_the_kept_photo_and_shows_on_the_detail()
        {
            Entrar();
            // With no photo handed back the camera and the gallery are cancelled, and the page is idle again.
            Run($"tap {Publicacao}", "tap Responder", "tap Tirar Foto", "tap Escolher Foto");
            // Reads IsBusy from the view model of the page on top of the navigation stack, to
            // check that both cancelled pickers let it reset.
            Assert.False(((TorteLin.ViewModels.BaseViewModel)Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Last().BindingContext).IsBusy);
            // One photo is handed to the camera and one to the gallery; after tapping iconx.png
            // the page reports one image, and only one file is expected to be uploaded.
            Run("type #1 = Relatório em anexo", $"photo {Foto()}", "tap Tirar Foto", $"photo {Foto()}", "tap Escolher Foto");
            Assert.Contains("Imagens anexadas: 1", Run("tap iconx.png"));
            var tela = Run("tap Enviar");
            Assert.Contains("Marcos Oliveira", tela);
            Assert.Contains("Relatório em anexo", tela);
            var r = Assert.Single(Api.Store.Respostas, x => x.IdUsuario == "usr-marcos");
            var a = Assert.Single(r.Arquivos);
            // The file's link ends in the key under which the fake server stores its bytes, which
            // must equal the photo written by Foto.
            Assert.Equal(File.ReadAllBytes(Foto()), Api.Store.Arquivos[a.Link.Split('/').Last()]);
        }

        [Fact]
        public void Empty_reply_shows_the_error_and_can_be_sent_again()
        {
            Entrar();
            var tela = Run($"tap {Publicacao}", "tap Responder", "tap Enviar");
            Assert.Contains("== Responder ==", tela);
            // Sending with no text keeps the reply page open with an error alert and stores
            // nothing.
            Assert.Contains("ALERT Erro: Houve algum erro no envio da resposta.", tela);
            Assert.DoesNotContain(Api.Store.Respostas, x => x.IdUsuario == "usr-marcos");
            // The alert is dismissed with "answer OK" before typing into the first field, and this
            // time the send succeeds and leaves the reply page.
            tela = Run("answer OK", "type #1 = Agora com texto", "tap Enviar");
            Assert.Contains("Agora com texto", tela);
            Assert.DoesNotContain("== Responder ==", tela);
        }

        [Fact]
        public void Teacher_area_lists_teachers_and_opens_their_exams()
        {
            Entrar();
            var tela = Run("tap Professores");
            Assert.Contains("Juliana Costa", tela);
            Assert.Contains("Roberto Lima", tela);
            tela = Run("tap Juliana Costa");
            Assert.Contains("Prova de Ciências", tela);
            Assert.DoesNotContain("Lista de exercícios", tela);
            // Tapping an exam on the teacher's page opens its detail with the content text.
            Assert.Contains("Conteúdo: cadeias alimentares.", Run("tap Prova de Ciências"));
        }
    }
}
