/*
 * End-to-end tests for the charges screens: the list grouped by period, the expanded rows, copying
 * the digitable line, downloading the boleto and the payment declaration, opening a charge from a
 * home-screen notice, and the connection error. Expected amounts come from the seeded charges or
 * from the charge the view model loaded. Downloaded PDFs are read back as text through Arquivo.
 */
using System;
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
    public class FinanceiroTests : JobTest
    {
        // Ana's charges in the seed: 12/2025, 09/2026 and 10/2026 paid (10/2026 late, 1.326,00), 11/2026 overdue
        // (1.300,00 plus the interest and fine served), 12/2026 open with a discount (1.235,00) until its early date, tomorrow.
        const string Linha = "34191.79001 01043.510047 91020.150008 7 13200000130000";

        /// <summary>
        /// Returns the seeded charge with the given id, for dates the test should not fix itself.
        /// </summary>
        Financeiro Seed(string id) => Api.Store.Financeiro.Single(f => f.Id == id);

        Financeiro Parcela(string descricao)
        {
            Page p = Application.Current.MainPage;
            // Walks down through NavigationPage and TabbedPage current pages until it reaches a
            // page that is neither. The loop has no body because the assignments in its condition
            // do the walking.
            while (p is NavigationPage n ? (p = n.CurrentPage) != null : p is TabbedPage t && (p = t.CurrentPage) != null) { }
            // Returns the charge as the view model loaded it, including the interest and fine the
            // server applied.
            return ((FinanceiroViewModel)p.BindingContext).listFinanceiro.Single(f => f.Descricao == descricao);
        }

        [Fact]
        public void The_charges_list_groups_the_students_charges_by_period()
        {
            Entrar();
            var tela = Tela("tap Financeiro");
            var atrasado = Parcela("Mensalidade 11/2026");
            // 2025 is listed before 2026, and the pattern (.|\n)* lets the match span lines
            // between the two groups.
            Assert.Matches(@"2025\s+Mensalidade 12/2025\nPago!(.|\n)*2026\s+Mensalidade 09/2026\nPago!", tela);
            Assert.Contains($"Mensalidade 10/2026\nPago!\nR$ 1.326,00", tela);
            // The overdue amount is 1300 plus the loaded interest and fine, formatted as currency
            // in the current culture, followed by the due date.
            Assert.Contains($"Mensalidade 11/2026\nAtrasado!\n{1300m + atrasado.Juros + atrasado.Multa:C2}\n{atrasado.DataVencimento:dd/MM/yyyy}", tela);
            // The open charge shows its discounted 1.235,00 and the early-payment date instead of
            // the due date.
            Assert.Contains($"Mensalidade 12/2026\n{1235m:C2}\n{Seed("fin-ana-2026-12").DataAntecipado:dd/MM/yyyy}", tela);
            // Guards the previous assertion: without interest and fine, the overdue amount would
            // just equal the base value.
            Assert.True(atrasado.Juros > 0 && atrasado.Multa > 0);
        }

        [Fact]
        public void With_no_charges_the_list_shows_the_empty_state()
        {
            Api.Store.Financeiro.RemoveAll(f => f.IdAluno == "alu-ana");
            Entrar();
            var tela = Tela("tap Financeiro");
            Assert.Contains("Ops! Nenhuma parcela em aberto foi encontrada.", tela);
            // With no charges, the payment declaration button is not shown either.
            Assert.DoesNotContain("Declaração de Pagamento", tela);
        }

        [Fact]
        public void Copy_puts_the_digitable_line_on_the_clipboard_and_says_so()
        {
            Entrar();
            Run("tap Financeiro", "tap Mensalidade 11/2026", "tap Copiar Linha Digitável");
            // The clipboard line comes immediately before the toast.
            Assert.Contains($"[clipboard] {Linha}\n[toast] Linha digitável copiada para a memória do seu aparelho!", Saida.ToString());
        }

        [Fact]
        public void Issue_boleto_downloads_and_opens_the_charges_boleto()
        {
            Entrar();
            Run("tap Financeiro", "tap Mensalidade 11/2026", "tap Emitir Boleto");
            var pdf = Arquivo("Boleto.pdf");
            Assert.Contains("(Referente a: Mensalidade 11/2026)", pdf);
            Assert.Contains($"(Linha digitável: {Linha})", pdf);
        }

        [Fact]
        public void Payment_declaration_downloads_the_periods_paid_charges()
        {
            Entrar();
            Run("tap Financeiro", "tap Declaração de Pagamento");
            var pdf = Arquivo("DeclaracaoPagamento.PDF");
            // The parentheses are escaped with a backslash because this text sits inside a PDF
            // literal string.
            Assert.Contains("(do\\(a\\) aluno\\(a\\) Ana Oliveira:)", pdf);
            Assert.Contains("Mensalidade 09/2026 - pago", pdf);
            Assert.Contains("Mensalidade 10/2026 - pago", pdf);
            // The unpaid 11/2026 charge is left out of the declaration.
            Assert.DoesNotContain("Mensalidade 11/2026", pdf);
        }

        [Fact]
        public void A_home_notice_opens_the_charges_detail_with_copy_and_boleto()
        {
            Entrar();
            var tela = Tela("tap Mensalidade 11/2026 em aberto");
            // The notice opens the detail page directly, headed by the student and the charge's
            // status.
            Assert.Contains($"== Financeiro Detalhado ==\nAluno: Ana Oliveira\nMensalidade 11/2026\nAtrasado!", tela);
            Assert.Contains($"{Linha}\nCopiar Linha Digitável\nEmitir Boleto", tela);
            Run("tap Copiar Linha Digitável", "tap Emitir Boleto");
            Assert.Contains($"[clipboard] {Linha}", Saida.ToString());
            Assert.Contains("(Referente a: Mensalidade 11/2026)", Arquivo("Boleto.pdf"));
        }

        [Fact]
        public void An_expanded_row_shows_the_payment_the_discount_or_the_boleto_as_the_charge_is()
        {
            Entrar();
            Run("tap Financeiro");
            var tela = Tela("tap Mensalidade 10/2026");
            // A paid row shows its payment date and paid value, and has no copy button.
            Assert.Contains($"Data Pagamento:\n{Seed("fin-ana-2026-10").DataPagamento:dd/MM/yyyy}\nMulta:", tela);
            Assert.Contains($"Valor Pago:\n{1326m:C2}", tela);
            Assert.DoesNotContain("Copiar Linha Digitável", tela);
            tela = Tela("tap Mensalidade 12/2026");
            // The discount is 1300 − 1235 = 65. This charge has its own digitable line, different
            // from Linha.
            Assert.Contains($"Desconto:\n{65m:C2}\nValor Antecipado:\n{1235m:C2}\n34191.79001 01043.510047 91020.150008 9 13300000130000\nCopiar Linha Digitável", tela);
            // Only the text from the 12/2026 row onward is checked, since the 10/2026 row expanded
            // earlier still shows a payment date above it.
            Assert.DoesNotContain("Data Pagamento:", tela.Substring(tela.IndexOf("Mensalidade 12/2026")));
            tela = Tela("tap Mensalidade 11/2026");
            // For the overdue row, Valor shows the 1.300,00 base after the interest and fine,
            // followed by the line and both buttons.
            Assert.Matches($@"Juros:\n.+\nMulta:\n.+\nValor:\n{Regex.Escape($"{1300m:C2}")}\n{Linha}\nCopiar Linha Digitável\nEmitir Boleto", tela);
        }

        [Fact]
        public void A_boleto_that_cannot_be_fetched_shows_the_connection_error_and_opens_nothing()
        {
            Entrar();
            Run("tap Financeiro", "tap Mensalidade 11/2026");
            // The server address changes only after the charge detail is open, so just the boleto
            // request fails.
            Environment.SetEnvironmentVariable("TORTELIN_API", "http://127.0.0.1:1/api/");
            var tela = Tela("tap Emitir Boleto");
            Assert.Contains("ALERT Erro de Conexão:", tela);
            Assert.DoesNotContain("[viewer]", Saida.ToString());
        }
    }
}
