namespace BriviNia.Core.Models.Fintechs
{
    /// <summary>
    /// Requests sent to the fintechs; the boleto request has the PJBank one's fields.
    /// </summary>
    public class Requisicoes
    {
        public class ReqEmiteBoletoPixSplitFintech : PJBank.Requisicoes.ReqEmiteBoletoPixSplitPJBank
        {
        }
    }
}
