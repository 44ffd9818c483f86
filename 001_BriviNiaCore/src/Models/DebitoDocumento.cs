/*
 * Describes a document owed by an enrollment, with quantity, promise and creation dates. Only the
 * send time is nullable, so it alone can be absent.
 */
using System;
using Newtonsoft.Json;

namespace BriviNia.Core.Models
{
	public class DebitoDocumento
	{
		public string IdDebito { get; set; }
		public string IdMatriculaxDebito { get; set; }
		public string DescricaoDebito { get; set; }
		public string TipoDebito { get; set; }
		public int QuantidadeDebito { get; set; }
		public DateTime DataPromessaDebito { get; set; }
		public DateTime DataCriacaoDebito { get; set; }
		public DateTime? DataHoraEnvioDocumento { get; set; }
		public string IdMatricula { get; set; }
	}
}
