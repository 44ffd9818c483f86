namespace BriviNia.Core
{
	public class ReqWebhookAssinadorDocumentosOnline : ReqPrismaDocumentoGED
	{
		/// <summary>
		/// NENHUM is 0, so a payload that omits Funcao deserializes to NENHUM.
		/// </summary>
		public enum FuncoesWebhookAssinadorDocumentosOnline { NENHUM = 0, ASSINATURA_CONTRATOS_COMPLETO = 1, ASSINATURA_INSTITUICAO_FECHAMENTO = 2 }

		public FuncoesWebhookAssinadorDocumentosOnline Funcao { get; set; }

		//Depois de ajeitada a caixa no assinador (de ACK ou CAN) identificar o passo a realizar de POST ou DEL
		public int QTDAssinaturasRealizadas { get; set; }
		/// <summary>
		/// Step number the signer callback should run next; only its count and value are carried
		/// here.
		/// </summary>
		public int PassoRealizar { get; set; }

		public ReqWebhookAssinadorDocumentosOnline() { }
	}
}
