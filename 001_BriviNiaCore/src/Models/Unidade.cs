/*
 * Holds a unit with its course type, its periods and a default period. The constructor makes
 * PeriodosLetivos an empty list, while PeriodoLetivoPadrao starts null.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    public class Unidade
    {
        public string Id { get; set; } = default!;
        public string Nome { get; set; } = default!;
        public string TipoCurso { get; set; } = default!;

        public List<PeriodoLetivo> PeriodosLetivos { get; set; }
        public PeriodoLetivo PeriodoLetivoPadrao { get; set; } = default!;


        public Unidade()
        {
            PeriodosLetivos = new List<PeriodoLetivo>();
        }
    }
}
