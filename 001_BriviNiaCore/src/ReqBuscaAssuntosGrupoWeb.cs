/*
 * Carries only a Token and an IdGrupo; this type has no other filter.
 */
namespace BriviNia.Core
{
    public class ReqBuscaAssuntosGrupoWeb
    {
        public string Token { get; set; }
        public string IdGrupo { get; set; }
    }
}
