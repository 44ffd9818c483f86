/*
 * Carries the current and the new password next to the Token, with no checks made here.
 */
namespace BriviNia.Core
{
    public class ReqAlteraSenha
    {
        public string Token { get; set; }
        public string SenhaAtual { get; set; }
        public string NovaSenha { get; set; }
    }
}
