/*
 * Survey query filters. EhCPA is false and Versao is 0 whenever the caller leaves them unset.
 */
namespace BriviNia.Core
{
    public class ReqBuscaEnquetes
    {
        public string Token { get; set; }
        public string IdAluno { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public string IdFuncionario { get; set; }
        public bool EhCPA { get; set; }
        public int Versao { get; set; }
    }
}
