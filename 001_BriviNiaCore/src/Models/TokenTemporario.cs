
/*
 * Plain holder of three strings, Token, Usuario and Senha, all starting null.
 */
namespace BriviNia.Core.Models
{
    public class TokenTemporario
    {
        public string Token { get; set; } = default;
        public string Usuario { get; set; } = default!;
        public string Senha { get; set; } = default!;

        public TokenTemporario()
        {
        }
    }
}
