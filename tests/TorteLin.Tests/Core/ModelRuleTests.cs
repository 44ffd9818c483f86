/*
 * Unit tests for computed properties of the app's models: a charge's current value, date and
 * status; how an announcement's description is shortened and its title marked; notification and
 * teacher-confirmation icons; file extensions; login validity; and screen-flag lookup. Dates are
 * built relative to today, so the cases hold whenever they run. The title test switches the
 * process time zone and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using BriviNia.Core.Models;
using Xunit;
using static BriviNia.Core.EnumeradoresApi;

namespace TorteLin.Tests.Core
{
    public class ModelRuleTests
    {
        /// <summary>
        /// Fixed amounts: 100 plain, 90 early, and 1.5 interest plus 2 fine, which add up to the
        /// 103.5 also used as the paid value. Only the paid flag and the two dates vary between
        /// cases.
        /// </summary>
        static Financeiro Parcela(bool pago, int vencimentoEmDias, int antecipadoEmDias) => new Financeiro
        {
            Pago = pago, Valor = 100m, ValorAntecipado = 90m, Juros = 1.5m, Multa = 2m, ValorPago = 103.5m,
            DataVencimento = DateTime.Today.AddDays(vencimentoEmDias), DataAntecipado = DateTime.Today.AddDays(antecipadoEmDias),
        };

        /// <summary>
        /// In the first case the early-payment date is today, so today still counts as early. In
        /// the last case the early date is five days ahead, yet being paid overrides it.
        /// </summary>
        [Theory]
        [InlineData(false, 10, 0, 90, 0)]     // up to the early-payment date: the discounted value and date
        [InlineData(false, 0, -1, 100, 0)]    // after it, up to the due date: the plain value
        [InlineData(false, -1, -5, 103.5, -1)] // overdue: value plus interest and fine
        [InlineData(true, -1, 5, 103.5, -1)]  // paid: what was paid, on the due date
        public void ChargeValueAndDateDependOnEarlyPaymentAndDueDates(bool pago, int vencimento, int antecipado, double valor, int dataEmDias)
        {
            var parcela = Parcela(pago, vencimento, antecipado);
            // The expected value arrives as double because decimal cannot be an attribute
            // argument; 103.5 and 90 convert exactly.
            Assert.Equal((decimal)valor, parcela.ValorAtual);
            Assert.Equal(DateTime.Today.AddDays(dataEmDias), parcela.VencimentoAtual);
        }

        [Theory]
        [InlineData(true, -3, "boleto_pago.png", "Pago!", "Green")]
        [InlineData(false, 0, "boleto_pendente.png", "", "Blue")]
        [InlineData(false, -1, "boleto_naopago.png", "Atrasado!", "Red")]
        public void ChargeStatusCaptionAndColour(bool pago, int vencimento, string icone, string legenda, string cor)
        {
            // The early date lies ten days back, so the discount never applies. A charge due today
            // is still pending (Blue); due yesterday, it is overdue (Red).
            var parcela = Parcela(pago, vencimento, -10);
            Assert.Equal((icone, legenda, cor), (parcela.StatusBoleto, parcela.SituacaoBoleto, parcela.SituacaoCorBoleto));
        }

        [Fact]
        public void SummaryCutsLongDescriptionAt100Characters()
        {
            // 99 a's, a space, then 50 b's gives 150 characters. The expected summary keeps only
            // the 99 a's and the space, followed by "...", so nothing past the 100th character
            // survives.
            var longa = new string('a', 99) + " " + new string('b', 50);
            Assert.Equal(new string('a', 99) + " ...", new Informacao { Descricao = longa }.DescricaoResumida);
            // A description of exactly 100 characters is left whole, with no marker added.
            Assert.Equal(new string('c', 100), new Informacao { Descricao = new string('c', 100) }.DescricaoResumida);
        }

        [Theory]
        [InlineData("UTC", TipoInformacao.Evento, -1, "Festa (Encerrado)")]
        [InlineData("UTC", TipoInformacao.Evento, 0, "Festa")]
        [InlineData("America/Sao_Paulo", TipoInformacao.Evento, 0, "Festa")]
        [InlineData("UTC", TipoInformacao.Prova, -1, "Festa")]
        public void FormattedTitleMarksEndedEventsClosed(string fuso, TipoInformacao tipo, int fimEmDias, string esperado)
        {
            var tz = Environment.GetEnvironmentVariable("TZ");
            try
            {
                // On Unix the TZ variable sets the local zone, and ClearCachedData makes
                // TimeZoneInfo.Local read it again. The finally block undoes both so other tests
                // see the original zone.
                Environment.SetEnvironmentVariable("TZ", fuso);
                TimeZoneInfo.ClearCachedData();
                // The end is set to 23:00 local time: yesterday's end counts as over, today's does
                // not, and the São Paulo row checks the same result in a zone behind UTC. A Prova
                // gets no "(Encerrado)" even after its end.
                var info = new Informacao { Titulo = "Festa", Tipo = tipo, DataHoraFim = DateTime.Now.Date.AddDays(fimEmDias).AddHours(23) };
                Assert.Equal(esperado, info.TituloFormatado);
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", tz);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void LastStatusIsTheNewestOrNullWhenThereIsNone()
        {
            var hoje = DateTime.Today;
            var lista = new List<StatusNotificacao>
            {
                new StatusNotificacao { Status = TipoStatusNotificacao.Lido, DataHoraStatus = hoje.AddHours(2) },
                new StatusNotificacao { Status = TipoStatusNotificacao.Recebido, DataHoraStatus = hoje.AddHours(1) },
            };
            // The newest status (Lido, at 02:00) sits first in the list, so the open-envelope
            // result comes from comparing DataHoraStatus, not from taking the last element.
            Assert.Equal(("envelope_aberto.png", "\ue151"), (new Informacao { ListaStatus = lista }.TipoConfirmacao, new Informacao { ListaStatus = lista }.MaterialEmail));
            // An empty status list yields null rather than throwing.
            Assert.Null(new Informacao { ListaStatus = new List<StatusNotificacao>() }.UltimoStatus);
        }

        [Theory]
        [InlineData(TipoStatusNotificacao.Recebido, "enviado.png", "Enviado", "\ue5ca")]
        [InlineData(TipoStatusNotificacao.Lido, "lido.png", "Lido", "\ue877")]
        [InlineData(TipoStatusNotificacao.Aceito, "ok.png", "Correta", "\ue817")]
        [InlineData(TipoStatusNotificacao.Nao_Aceito, "nao_ok.png", "Incorreta", "\ue816")]
        [InlineData(TipoStatusNotificacao.Exibida, "", "", "")]
        public void AnswerConfirmationStateFollowsTeacherStatus(TipoStatusNotificacao status, string icone, string texto, string glifo)
        {
            var r = new PublicacaoResposta { StatusConfirmacaoProfessor = status };
            // Each status sets four properties at once; TextStateConfirm always equals
            // TextoStatusConfirmacao, and Exibida leaves all of them empty.
            Assert.Equal((icone, texto, glifo, texto), (r.IconeStatusConfirmacao, r.TextoStatusConfirmacao, r.IconStateConfirm, r.TextStateConfirm));
        }

        [Fact]
        public void FileExtensionIsTakenAfterTheLinksLastDot()
        {
            // The link's file name "boletim.2024.pdf" has two dots; only the text after the last
            // one is kept, and it is appended to the given name "boletim", not to the name in the
            // link.
            var arquivo = new Arquivo("boletim", "https://escola.example/docs/boletim.2024.pdf");
            Assert.Equal(("pdf", "boletim.pdf"), (arquivo.Extensao, arquivo.NomeExtensao));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LoginIsValidOnlyWhenTheServerSaysSo(bool sucesso)
        {
            // Token is non-empty in both rows, so only LoginSucesso decides the result.
            Assert.Equal(sucesso, new LoginResultado { LoginSucesso = sucesso, Token = "t" }.IsLoginValido());
        }

        [Fact]
        public void ScreenFlagLookupReadsKnownFlagsAndKeepsUnknownOnesVisible()
        {
            var telas = new DisponibilidadeTelas { Notas = false };
            // The indexer looks the flag up by its property name.
            Assert.False(telas["Notas"]);
            // A name matching no flag reads as true, so a screen stays visible unless it is
            // switched off.
            Assert.True(telas.getPropertyValue("Biblioteca2"));
        }
    }
}
