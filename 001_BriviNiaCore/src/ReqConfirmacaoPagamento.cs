/*
 * Carries a payment transaction's id, its status as text and its amount.
 */
namespace BriviNia.Core
{
    public class ReqConfirmacaoPagamento
    {
        public string IDTransacao { get; set; }
        public string StatusTransacao { get; set; }
        public double ValorTransacao { get; set; }
    }
}
