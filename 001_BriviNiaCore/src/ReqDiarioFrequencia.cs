/*
 * Attendance-diary filters for a class and discipline over a date range, combined with one absence
 * entry given by DataFalta and Frequencia.
 */
using System;

namespace BriviNia.Core
{
    public class ReqDiarioFrequencia
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public string IdTurma { get; set; }
        public string IdDisciplina { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public string IDEtapa { get; set; }
        public string IdAluno { get; set; }
        public string IdHorarioTurma { get; set; }
        /// <summary>
        /// This is a single date, separate from the DataInicio–DataFim range. All three dates are
        /// non-nullable and read DateTime.MinValue when unset.
        /// </summary>
        public DateTime DataFalta { get; set; }
        public string Frequencia { get; set; }
    }
}
