/*
 * Holds a student's timetable slot with description, start, end, id, diary flag and its
 * disciplines. The constructor sets the strings and the list to empty, and ToString returns the
 * description.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    public class HorarioAluno
    {
        public string Descricao { get; set; }
        public string Inicio { get; set; }
        public string Fim { get; set; }
        public string Id { get; set; }
        public bool EhDiarioFrequencia { get; set; }
        public List<DisciplinasHorario> Disciplinas { get; set; }

        public override string ToString()
        {
            return Descricao ?? "";
        }

        public HorarioAluno()
        {
            Descricao = "";
            Inicio = "";
            Fim = "";
            Id = "";
            EhDiarioFrequencia = false;
            Disciplinas = new List<DisciplinasHorario>();
        }
    }
}
