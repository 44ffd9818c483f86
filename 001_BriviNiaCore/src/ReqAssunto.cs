/*
 * Names a recipient and a subject description, along with the Token.
 */
namespace BriviNia.Core
{
    public class ReqAssunto
    {
        public string Token { get; set; }
        public string IdDestinatario { get; set; }
        public string Descricao { get; set; }
    }
}
