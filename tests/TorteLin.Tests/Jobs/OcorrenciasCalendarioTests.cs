/*
 * Covers the occurrences and calendar screens. Hoje moves a seeded notice to today at a given
 * hour, because the calendar opens on the current month. Tests check the rendered lines, the read
 * marks the app sends to the server, and the unread counter in Settings.
 */
using System;
using System.Linq;
using WebApi;
using Xunit;
using static BriviNia.Core.EnumeradoresApi;

namespace TorteLin.Tests.Jobs
{
    public class OcorrenciasCalendarioTests : JobTest
    {
        // Moves a seeded notice to today (the calendar opens on the current month), starting at the given hour.
        Info Hoje(string id, int hora)
        {
            // First throws if no notice has that id.
            var i = Api.Store.Informacoes.First(x => x.Id == id);
            (i.DataHoraInicio, i.DataHoraFim) = (DateTime.Today.AddHours(hora), DateTime.Today.AddHours(hora + 1));
            return i;
        }

        [Fact]
        public void Ocorrencias_lists_the_disciplinary_records_by_date_and_marks_them_read()
        {
            Entrar();
            // After login, two occurrences are counted as unread.
            Assert.Equal("2", Settings.TotalNotificacoesOcorrenciasNaoLidos);
            var tela = Run("tap Ocorrências");
            var data = Api.Store.Ocorrencias.First(o => o.IdOcorrencia == "oco-08").DataHora;
            // Each record prints its date, type, subject, description and measure on consecutive
            // lines.
            Assert.Contains($"{data:dd/MM/yyyy}\nAdvertência verbal\nDisciplina: Português\nDescrição: Uso do celular durante a aula.\nProvidência: Conversa com a coordenação.", tela);
            Assert.Contains("Atividades não entregues", tela);
            Assert.DoesNotContain("Catraca", tela);
            // Opening the list marks both records as read on the server.
            Assert.All(new[] { "oco-08", "oco-09" }, id => Assert.Contains(Api.Store.Marcas, m => m.Id == id && m.Status == TipoStatusNotificacao.Lido));
            Assert.Equal("0", Settings.TotalNotificacoesOcorrenciasNaoLidos);
        }

        [Fact]
        public void Calendario_shows_the_months_events_and_a_tap_opens_the_notice()
        {
            // The notice moves to 19:00 today, so it falls in the month shown first.
            Hoje("inf-aviso-01", 19);
            Entrar();
            var tela = Run("tap Calendário");
            Assert.Contains("Reunião de encerramento do ano letivo no auditório.", tela);
            Assert.DoesNotContain("Aula ao vivo com o professor Paulo.", tela);
            // Tapping the event text opens the notice behind it.
            tela = Run("tap Reunião de encerramento");
            Assert.Contains("== InformacaoPage ==\nReunião de pais e mestres", tela);
        }

        [Fact]
        public void Moving_to_another_month_loads_its_events()
        {
            // Day 10 of the current month moved two months back; starting from day 10 keeps the
            // day valid in every month.
            var mes = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 10).AddMonths(-2);
            Api.Store.Informacoes.Add(new Info { Id = "inf-conselho", IdPeriodoLetivo = "per-2026", Tipo = TipoInformacao.Calendario, Titulo = "Conselho de classe",
                Descricao = "Conselho de classe: não haverá aula.", DataHoraInicio = mes.AddHours(8), DataHoraFim = mes.AddHours(12) });
            Entrar();
            Assert.DoesNotContain("Conselho de classe", Run("tap Calendário"));
            // Each "<" moves the calendar back one month.
            var tela = Run("tap <", "tap <");
            Assert.Contains($"{mes:dd/MM} 08:00 - {mes:dd/MM} 12:00 Conselho de classe: não haverá aula.", tela);
        }

        [Fact]
        public void A_finance_event_opens_its_charge()
        {
            // The finance notice moves to 08:00 today so it shows in the opening month.
            Hoje("inf-fin-01", 8);
            Entrar();
            var tela = Run("tap Calendário", "tap A mensalidade de novembro está vencida");
            Assert.Contains("== Financeiro Detalhado ==", tela);
            Assert.Contains("Mensalidade 11/2026", tela);
            // The charge detail shows that charge's payment line from the store.
            Assert.Contains(Api.Store.Financeiro.First(f => f.Id == "fin-ana-2026-11").LinhaDigitavelBoleto, tela);
        }
    }
}
