/*
 * Attendance-diary change request for one date, with student, schedule slot, class, discipline,
 * course, stage, employee and Operacao.
 */
namespace BriviNia.Core
{
    public class ReqAlteraDiarioFrequenciaTipo
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public string IdAluno { get; set; }
        public string IdHorarioTurma { get; set; }
        public string IdTurma { get; set; }
        public string IdDisciplina { get; set; }
        public string IdCurso { get; set; }
        public string IdEtapa { get; set; }
        public string IdFuncionario { get; set; }
        public EnumeradoresApi.Operacao Operacao { get; set; }
        public System.DateTime Data { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// This int defaults to 0 when the caller leaves it unset.
        /// </summary>
        public int QntIncluir { get; set; }
        /// <summary>
        /// Nullable, so it has three states: null, true and false.
        /// </summary>
        public bool? EhDiario { get; set; }
    }
}
