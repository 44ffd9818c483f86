/*
 * Groups one student's id, name and code with that student's per-day schedule entries.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    public class DiarioFrequenciaPorDia
    {
        public string IdAluno { get; set; }
        public string NomeAluno { get; set; }
        public string CodigoAluno { get; set; }
        public List<HorarioPorDia> HorariosAluno { get; set; }
    }
}
