/*
 * Request carrying a token and one enrollment ID.
 */
namespace BriviNia.Core
{
	public class ReqMatricula
	{
		public string Token { get; set; }

		public string IDMatricula { get; set; }

		public ReqMatricula ()
		{
		}
	}
}
