/*
 * Adds a Base64-encoded file body to the GED document request it extends.
 */
namespace BriviNia.Core
{
	public class ReqSalvaDocumentoGED : ReqPrismaDocumentoGED
	{
		public string ArquivoBase64 { get; set; }

		public ReqSalvaDocumentoGED() { }
	}
}
