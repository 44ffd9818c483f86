/*
 * Carries one FichaAproveitamento, the period, stage, student, class and discipline it belongs to,
 * and the Operacao to apply.
 */
using BriviNia.Core.Models;

namespace BriviNia.Core
{
    public class ReqFichaAproveitamento
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public string IdEtapa { get; set; }
        public string IdAluno { get; set; }
        public string IdTurma { get; set; }
        public string IdDisciplina { get; set; }
        public FichaAproveitamento Ficha { get; set; }
        public EnumeradoresApi.Operacao Operacao { get; set; }
    }
}
