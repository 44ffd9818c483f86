/*
 * Describes one class offered at a polo: enrolment and monthly values, instalment count, course,
 * shift, unit, period dates and a list of ValorInternacional entries. It has no logic. Decimals
 * and QtdParcelas start at 0, the DateTimes at DateTime.MinValue, and strings at null.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    public class TurmasEAD
    {
        public string IDTurma { get; set; } = default!;
        public string Nome { get; set; } = default!;
        public decimal ValorMatricula { get; set; } = default!;
        public decimal ValorMensalidade { get; set; } = default!;
        public int QtdParcelas { get; set; } = default!;
        public string tipoCurso { get; set; } = default!;
        /// <summary>
        /// Has no initializer and no constructor code, so it stays null until assigned, unlike the
        /// lists AlunoEADPos creates.
        /// </summary>
        public List<ValorInternacional> ValoresInternacionais { get; set; }
        public string IDPolo { get; set; } = default!;
        public string NomeCurso { get; set; } = default!;
        public decimal ValorMensalidadeIntegral { get; set; } = default!;
        public decimal ValorMatriculaOnline { get; set; } = default!;
        public string ObservacaoTurmaMatriculaOnline { get; set; } = default!;
        public string NomePolo { get; set; } = default!;
        public string Unidade { get; set; } = default!;
        public string Turno { get; set; } = default!;
        public bool EhEAD { get; set; } = default!;
        public DateTime DataInicioPeriodo { get; set; } = default!;
        public DateTime DataFimPeriodo { get; set; } = default!;
        public string NomePeriodo { get; set; } = default!;
        public TurmasEAD()
        {

        }
    }
}
