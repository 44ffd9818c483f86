/*
 * Pairs an ID with the Observacao text that goes with it.
 */
namespace BriviNia.Core
{
    public class ReqIncluiObservacaoPublicacaoResposta
    {
        public string Token { get; set; }
        public string ID { get; set; }
        public string Observacao { get; set; }
    }
}
