/*
 * Request pairing a token with one evaluation concept.
 */
using BriviNia.Core.Models;

namespace BriviNia.Core
{
	public class ReqFichaAvaliativa
	{
		public string Token { get; set; }

		public Conceito Conceito { get; set; }
	}
}
