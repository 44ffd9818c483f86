/*
 * Carries a code lookup plus a nested ReqEventosRenovacaoMatricula. The nested object repeats its
 * own Token, IdPeriodo and IdMatricula fields.
 */
namespace BriviNia.Core
{
    public class ReqBuscaCodigoRenovacaoMatricula
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public string IdMatricula { get; set; }
        public string Codigo { get; set; }
        public ReqEventosRenovacaoMatricula EventoOnline { get; set; }
    }
}
