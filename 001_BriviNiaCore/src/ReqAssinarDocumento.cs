/*
 * Request to sign a document: token, document and category IDs, filter IDs from academic period
 * down to student and stage, and the version, frequency month and name. The constructor sets
 * nothing, so strings start null and ints start at 0.
 */
namespace BriviNia.Core
{
	public class ReqAssinarDocumento
	{

		public string Token { get; set; }

		public string IDDocumento { get; set; }

		public string IDCategoria { get; set; }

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

		public int VersaoDocumento { get; set; }

		public int MesFrequencia { get; set; }

		public string NomeDocumento { get; set; }

		public ReqAssinarDocumento()
		{
		}
	}
}
