/*
 * Holds a subject change along with a nested ReqAlteraGrupoWeb. That nested object has its own
 * Token, so one request carries two Token values.
 */
namespace BriviNia.Core
{
    public class ReqAlteraAssuntosGrupoWeb
    {
        public string Token { get; set; }
        public ReqAlteraGrupoWeb ReqAlteraGrupo { get; set; }
        public string IdAssunto { get; set; }
        public string NomeAssunto { get; set; }
        public string Mensagem { get; set; }
    }
}
