/*
 * Grade change request, identified by period, record, student, discipline, stage and class.
 */
namespace BriviNia.Core
{
    public class ReqAlteraNota
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public string Id { get; set; }
        public string IdAluno { get; set; }
        public string IdDisciplina { get; set; }
        public string IdEtapa { get; set; }
        public bool EhRecuperacao { get; set; }

        public bool EhFalta { get; set; }
        /// <summary>
        /// Defaults to 0 when not set.
        /// </summary>
        public int Ordem { get; set; }
        /// <summary>
        /// The grade is held as a string, not a number, and this type does no parsing.
        /// </summary>
        public string Valor { get; set; }
        public string IdTurma { get; set; }
    }
}
