namespace BriviNia.Core
{
	/// <summary>
	/// Base request for the document store; the derived requests add the stored document
	/// identifiers and the file or webhook data.
	/// </summary>
	public class ReqDocumentoGED
	{
		//Titulo do Token de Integração do GED
		public string TokenIntegracao { get; set; }

		//GUID da Organização do Cliente no GED
		public string IDOrganizacao { get; set; }

		//Tipo do Documento no GED
		public string IDDocumento { get; set; }
		//Matricula do aluno no GED


		public string IDMatricula { get; set; }

		public ReqDocumentoGED ()
		{
		}
	}
}
