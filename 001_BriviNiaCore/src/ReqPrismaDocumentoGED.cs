namespace BriviNia.Core
{
	/// <summary>
	/// Keeps the identifiers JSON as captured at search time, so later calls can refer to the same
	/// documents.
	/// </summary>
	public class ReqPrismaDocumentoGED : ReqDocumentoGED
	{
		//JSON do Documents Identifiers na hora que que foi pedida a busca
		public string JSONDocumentIdentifiers { get; set; }

		public ReqPrismaDocumentoGED() { }
	}
}
