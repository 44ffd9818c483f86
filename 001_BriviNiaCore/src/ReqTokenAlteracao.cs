/*
 * Carries two separate tokens: the API Token and a TokenAlteracao tied to a Tabela and an Id.
 */
namespace BriviNia.Core
{
    public class ReqTokenAlteracao
    {
        public string Token { get; set; }
        public string Tabela { get; set; }
        public string Id { get; set; }
        public string TokenAlteracao { get; set; }
    }
}
