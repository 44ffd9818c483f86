/*
 * Message payload made of a subject id, a recipient id and the content, with the Token.
 */
namespace BriviNia.Core
{
    public class ReqMensagem
    {
        public string Token { get; set; }
        public string IdAssunto { get; set; }
        public string IdDestinatario { get; set; }
        public string Conteudo { get; set; }
    }
}
