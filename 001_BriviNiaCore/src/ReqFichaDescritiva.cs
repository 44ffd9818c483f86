/*
 * Request with a token, the IDs of the form, stage, section, enrollment, staff member and subject,
 * and the descriptive text.
 */
namespace BriviNia.Core
{
	public class ReqFichaDescritiva
	{
		public string Token { get; set; }
		public string IdEtapa { get; set; }
		public string IdSecao { get; set; }
		public string IdMatricula { get; set; }
		public string IdFicha { get; set; }
		public string IdFuncionario { get; set; }
		public string IdDisciplina { get; set; }

		public string Descricao { get; set; }

		public ReqFichaDescritiva ()
		{
		}
	}
}
