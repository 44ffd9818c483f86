/*
 * Covers the first student's timetable, absences and turnstile screens by reading the screen text
 * after each command. AulaOnlineHoje adds an online class on today's weekday, because the screen
 * opens on today and the seeded online classes sit on fixed weekdays. Store changes are made
 * before Entrar. The presence check also reads the server store after the class link is tapped.
 */
using System;
using System.Linq;
using WebApi;
using Xunit;
using static BriviNia.Core.EnumeradoresApi;

namespace TorteLin.Tests.Jobs
{
    public class HorarioTests : JobTest
    {
        // Ana's class (7º Ano A) has four classes on Mondays, two on Tuesdays; the seed's online
        // classes fall on fixed weekdays, so each test that needs one today adds it.
        void AulaOnlineHoje() => Api.Store.Horarios.Add(new Hor { IdTurma = "tur-7a", DiaSemana = (int)DateTime.Today.DayOfWeek,
            Inicio = "20:00", Fim = "20:50", IdDisciplina = "dis-his", Descricao = "Aula online", Link = "https://meet.example/hoje" });

        [Fact]
        public void Timetable_shows_the_day_and_an_online_class_records_presence_and_opens()
        {
            AulaOnlineHoje();
            Entrar();
            var tela = Run("tap Horário");
            Assert.Contains("== Grade Horária ==", tela);
            // The array is indexed by DayOfWeek, where Sunday is 0; on a Monday, index 1 gives
            // "Segunda".
            Assert.Contains(new[] { "Domingo", "Segunda", "Terça", "Quarta", "Quinta", "Sexta", "Sábado" }[(int)DateTime.Today.DayOfWeek] + "\n", tela);
            Assert.Contains("Aula online\n20:00\n-\n20:50\nHistória\nPaulo Souza", tela);
            // Tapping the start time opens the class link and records a presence on the server.
            Run("tap 20:00");
            Assert.Contains("[launcher] https://meet.example/hoje", Saida.ToString());
            // Exactly one presence record must exist, for the first student's enrolment, dated
            // today, of normal type.
            var p = Assert.Single(Api.Store.Presencas);
            Assert.Equal(("mat-ana-2026", DateTime.Today, TipoAula.Normal), (p.IdMatricula, p.DataPresenca, p.TipoAula));
        }

        [Fact]
        public void Previous_and_next_day_walk_the_week_between_its_ends()
        {
            Entrar();
            var tela = Run("tap Horário");
            // The first day of the week has no left arrow, so the loop ends only once that arrow
            // disappears.
            while (tela.Contains("[button Icone_Advance_Left.png]"))
                tela = Run("tap Icone_Advance_Left.png");
            Assert.Contains("Domingo\n[button Icone_Advance_Right.png]", tela);
            // "ª aula" is part of every numbered class caption, so Sunday lists no regular class.
            Assert.DoesNotContain("ª aula", tela);
            tela = Run("tap Icone_Advance_Right.png");
            Assert.Contains("Segunda", tela);
            Assert.Contains("1ª aula\n07:30\n-\n08:20\nPortuguês\nCarla Mendes", tela);
            Assert.Contains("3ª aula\n09:30\n-\n10:20\nCiências", tela);
            tela = Run("tap Icone_Advance_Right.png");
            Assert.Contains("Terça", tela);
            Assert.Contains("2ª aula\n08:20\n-\n09:10\nHistória", tela);
            // Tuesday's list is rebuilt, not appended, so Monday's subject is gone.
            Assert.DoesNotContain("Ciências", tela);
            while (tela.Contains("[button Icone_Advance_Right.png]"))
                tela = Run("tap Icone_Advance_Right.png");
            // The last day shows only the left arrow before the day name.
            Assert.Contains("[button Icone_Advance_Left.png]\nSábado", tela);
        }

        [Fact]
        public void The_EaD_row_switches_to_the_online_classes()
        {
            AulaOnlineHoje();
            Entrar();
            Assert.Contains("1ª aula", Run("tap Horário"));
            // The row ticks checkbox #1, and the list switches from numbered classes to the online
            // ones.
            var tela = Run("tap Horário aula ao vivo");
            Assert.Contains("[check #1] on", tela);
            Assert.Contains("Aula online\n20:00", tela);
            Assert.DoesNotContain("1ª aula", tela);
        }

        [Fact]
        public void Absences_list_the_period_absences_only()
        {
            Entrar();
            var tela = Run("tap Faltas");
            Assert.Contains("Português - 2 aulas", tela);
            Assert.Contains("Matemática - 1 aula", tela);
            // Turnstile entry records come in with the occurrences but are not counted as
            // absences.
            Assert.DoesNotContain("ENTRADA", tela);
            Assert.DoesNotContain("Nenhuma falta", tela);
        }

        [Fact]
        public void Absences_show_the_empty_state_when_only_turnstile_records_come()
        {
            // Removes every absence-type record, so only the turnstile records remain.
            Api.Store.Ocorrencias.RemoveAll(o => o.NomeTipo == "Faltas");
            Entrar();
            var tela = Run("tap Faltas");
            Assert.Contains("Ops! Nenhuma falta foi encontrado neste período.", tela);
            // "  - " starts every list item, so no item is shown at all.
            Assert.DoesNotContain("  - ", tela);
        }

        [Fact]
        public void Turnstile_groups_entries_and_exits_by_day()
        {
            Entrar();
            var tela = Run("tap Catraca");
            // Builds one day header line; Dia(-3) gives the date three days ago in dd/MM/yyyy.
            string Dia(int d) => $"  - {DateTime.Today.AddDays(d):dd/MM/yyyy}\n";
            // Days run newest first, each followed by its own entries and exits in time order; the
            // entries under the day four days back are not checked.
            Assert.Contains(Dia(0) + "  - Entrou às        07:20:13\n" + Dia(-3) + "  - Entrou às        07:18:22\n  - Saiu às            12:40:51\n" + Dia(-4), tela);
        }
    }
}
