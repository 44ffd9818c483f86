/*
 * Holds a Token, a default period id and a web API user id.
 */
namespace BriviNia.Core
{
    public class ReqBuscaRenovacaoMatricula
    {
        public string Token { get; set; }
        public string IDPeriodoLetivoPadrao { get; set; }
        public string IDUsuarioWebApi { get; set; }
    }
}
