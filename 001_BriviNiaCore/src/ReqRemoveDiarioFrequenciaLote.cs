/*
 * Batch removal of attendance-diary days. The top-level fields give the student, class, discipline
 * and operation shared by the batch, and DiasRemover lists the individual schedule-slot/date
 * pairs.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core
{
    public class ReqRemoveDiarioFrequenciaLote
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public string IdAluno { get; set; }
        public string IdTurma { get; set; }
        public string IdDisciplina { get; set; }
        public string IdCurso { get; set; }
        public string IdEtapa { get; set; }
        public string IdFuncionario { get; set; }
        public EnumeradoresApi.Operacao Operacao { get; set; }
        public string Descricao { get; set; }
        public int QntIncluir { get; set; }
        public bool? EhDiario { get; set; }
        /// <summary>
        /// Initialized to an empty list, so a new instance accepts Add calls at once. It is null
        /// only if a caller sets it to null.
        /// </summary>
        public List<ReqRemoveDiarioFrequenciaLoteDiaRemover> DiasRemover { get; set; } = new List<ReqRemoveDiarioFrequenciaLoteDiaRemover>();

        /// <summary>
        /// Because this type is nested, code outside refers to it as
        /// ReqRemoveDiarioFrequenciaLote.ReqRemoveDiarioFrequenciaLoteDiaRemover.
        /// </summary>
        public class ReqRemoveDiarioFrequenciaLoteDiaRemover
        {
            public string IdHorarioTurma { get; set; }
            public DateTime Data { get; set; }
        }

    }
}
