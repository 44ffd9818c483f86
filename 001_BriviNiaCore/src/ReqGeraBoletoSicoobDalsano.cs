/*
 * Keyed by organization rather than a Token, and holds an enrollment id and an account string.
 */
namespace BriviNia.Core
{
    public class ReqGeraBoletoSicoobDalsano
    {
        public string IdOrganizacao { get; set; }
        public string IdMatricula { get; set; }
        public string ContaCorrente { get; set; }
    }
}
