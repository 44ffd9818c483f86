/*
 * Request to send an HTML email to an organization's students, parents, or financial or academic
 * guardians. The constructor makes it a test send by default, with a fixed sender, a fixed test
 * recipient and SituacaoEspecificaAluno set to "M". IdUnidade starts null, so no unit is set.
 */
namespace BriviNia.Core
{
	public class ReqEnviaEmail
	{
		public string IdOrganizacao { get; set; }
		public string IdUnidade { get; set; }
		public string IdPeriodoLetivo { get; set; }
		public string ArquivoHTML { get; set; }
		public string Remetente { get; set; }
		public string Assunto { get; set; }
		public bool EnviaAlunos { get; set; }
		public bool EnviaPais { get; set; }
		public bool EnviaResponsaveisFinanceiros { get; set; }
		public bool EnviaResponsaveisAcademicos { get; set; }
		public string SituacaoEspecificaAluno { get; set; }
		public bool EhTeste { get; set; }
		public string DestinatarioTeste { get; set; }

		public ReqEnviaEmail()
		{
			IdUnidade = null;
			Remetente = "envio.automatico@remetente.example";
			SituacaoEspecificaAluno = "M";
			EhTeste = true;
			DestinatarioTeste = "suporte@remetente.example";
		}
	}
}
