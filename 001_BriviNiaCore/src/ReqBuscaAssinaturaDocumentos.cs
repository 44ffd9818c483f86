/*
 * Request to search document signatures by category and the same filter IDs used for signing.
 * MesFrequencia is nullable, unlike in the signing request, so the month filter can be left out.
 */
namespace BriviNia.Core
{
	public class ReqBuscaAssinaturaDocumentos
	{
		public string Token { get; set; }

		public string Categoria { get; set; }

		//Tabelas de filtro
		public string IDFuncionario { get; set; }

		public string IDPeriodoLetivo { get; set; }

		public string IDCurso { get; set; }

		public string IDMatriz { get; set; }

		public string IDDisciplina { get; set; }

		public string IDSerie { get; set; }

		public string IDTurma { get; set; }

		public string IDMatricula { get; set; }

		public string IDAluno { get; set; }

		public string IDUnidadeTipoCurso { get; set; }

		public string IDEtapa { get; set; }

		public int? MesFrequencia { get; set; }

		public ReqBuscaAssinaturaDocumentos()
		{
		}
	}
}
