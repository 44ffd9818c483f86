/*
 * Grade query filters by period, stage, student and class.
 */
namespace BriviNia.Core
{
    public class ReqNotas
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public string IdEtapa { get; set; }
        public string IdAluno { get; set; }
        public string IdTurma { get; set; }
        #region Apenas para notas Ead
        public string IdDisciplina { get; set; }
        #endregion
    }
}
