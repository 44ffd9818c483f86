/*
 * End-to-end tests for the documents screens: downloading the contract, the addendum and the
 * school statement, the pending-document tab, requesting a new document, and the alerts shown when
 * a document is missing or the server cannot be reached. Tela and Run return the screen text,
 * Arquivo reads a downloaded file as text, and Saida collects the toast and viewer lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace TorteLin.Tests.Jobs
{
    public class DocumentosTests : JobTest
    {
        [Fact]
        public void Each_shown_card_downloads_and_opens_its_document()
        {
            (Api.Store.Telas.Contrato2, Api.Store.Telas.TermoImagem) = (true, false);
            Entrar();
            var tela = Tela("tap Documentos");
            // The first screen has the Baixar tab selected, then the student and one card per
            // document. Because Contrato2 is on, the module 2 contract card appears and no module
            // 1 card does.
            Assert.Contains("tabs: [Baixar] | Pendentes\nAluno: Ana Oliveira\nCONTRATO\nTERMO ADITIVO\nEXTRATO ESCOLAR\nCONTRATO MODULO 2", tela);
            Assert.DoesNotContain("MODULO 1", tela);
            Run("tap CONTRATO");
            Assert.Contains("(Contrato de Prestação de Serviços Educacionais)", Arquivo("Contrato.pdf"));
            // PDF literal strings escape parentheses with a backslash, so the generated text
            // contains "Aluno\(a\)".
            Assert.Contains("Aluno\\(a\\): Ana Oliveira", Arquivo("Contrato.pdf"));
            Run("tap TERMO ADITIVO");
            Assert.Contains("(Termo Aditivo ao Contrato de Prestação de Serviços Educacionais)", Arquivo("Termo-Aditivo.pdf"));
            Assert.Contains("(Termo aditivo: autoriza o uso da imagem", Arquivo("Termo-Aditivo.pdf"));
            Run("tap CONTRATO MODULO 2");
            // The module 2 contract downloads under the same name, Contrato.pdf, replacing the
            // earlier file.
            Assert.Contains("(Contrato de Prestação de Serviços Educacionais - Módulo 2)", Arquivo("Contrato.pdf"));
            Run("tap EXTRATO ESCOLAR");
            Assert.Contains("Extrato Escolar)", Arquivo("ExtratoEscolar.pdf"));
        }

        [Fact]
        public void Pending_tab_lists_the_students_document_debts()
        {
            Entrar();
            var tela = Tela("tap Documentos", "tap Pendentes");
            var prazo = Api.Store.Debitos.Single(d => d.IdDebito == "deb-01").DataPromessaDebito;
            // The deadline is read from the seed rather than fixed in the test. The second pending
            // item shows no deadline.
            Assert.Contains($"  - Certidão de nascimento (cópia) | Prazo de entrega: {prazo:dd/MM/yyyy}\n  - Comprovante de residência atualizado", tela);
            // A document request already on file does not appear among the pending debts.
            Assert.DoesNotContain("DECLARAÇÃO DE MATRICULA", tela);
        }

        [Fact]
        public void A_requested_document_is_stored_and_listed_with_the_pending_requests()
        {
            Entrar();
            var tela = Tela("tap Solicitar Documentos", "tap Solicitar");
            Assert.Contains("Solicitação: | DECLARAÇÃO DE MATRICULA", tela);
            // No document has been picked yet, so Solicitar shows no success toast.
            Assert.DoesNotContain("[toast]", Saida.ToString());
            Run("pick #1 = HISTÓRICO ESCOLAR", "tap Solicitar");
            Assert.Contains("[toast] Documento solicitado com sucesso.", Saida.ToString());
            // The request is stored as a debt of type "S" for the student, with the chosen
            // document as its description.
            Assert.Single(Api.Store.Debitos, d => d.IdAluno == "alu-ana" && d.TipoDebito == "S" && d.DescricaoDebito == "HISTÓRICO ESCOLAR");
            tela = Tela("back", "tap Solicitar Documentos");
            // The newest request is listed first, dated today with delivery forecast five days
            // later, both in the current culture's short date format.
            Assert.Contains($"  - Solicitação: | HISTÓRICO ESCOLAR | Solicitado em: | {DateTime.Today.ToShortDateString()} | Previsão de Entrega: | {DateTime.Today.AddDays(5).ToShortDateString()}\n  - Solicitação: | DECLARAÇÃO DE MATRICULA", tela);
        }

        [Fact]
        public void An_unavailable_contract_or_addendum_says_there_is_none()
        {
            // With the period's contract link cleared, both the contract and the addendum report
            // that none is available, so both depend on that link.
            Api.Store.Periodos.Single(p => p.Id == "per-2026").LinkContratoAluno = null;
            Entrar();
            Run("tap Documentos");
            // An alert's button label appears in brackets, and "answer Ok" dismisses it before the
            // next tap.
            Assert.Contains("ALERT Erro: Não existe Contrato disponível no momento. [Ok]", Run("tap CONTRATO"));
            Assert.Contains("ALERT Erro: Não existe Termo Aditivo disponível no momento. [Ok]", Run("answer Ok", "tap TERMO ADITIVO"));
            Assert.DoesNotContain("[viewer]", Saida.ToString());
        }

        [Fact]
        public void With_no_reply_the_contract_shows_the_connection_error_not_an_app_error()
        {
            Entrar();
            // Nothing answers on loopback port 1. The variable is set after Entrar, so the login
            // itself still reached the fake server.
            Environment.SetEnvironmentVariable("TORTELIN_API", "http://127.0.0.1:1/api/");
            var tela = Run("tap Documentos", "tap CONTRATO");
            Assert.Contains("ALERT Erro de Conexão:", tela);
            Assert.Contains("ALERT Erro: Não existe Contrato disponível no momento.", tela);
            // The failure shows the connection alert and the "no contract" alert, not the app's
            // own error text.
            Assert.DoesNotContain("ERRO imprimeContrato", tela);
        }
    }
}
