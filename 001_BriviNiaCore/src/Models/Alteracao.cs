/*
 * Records who made a change, when, and of what kind; the defaults (a new user object, MinValue,
 * NOTHING) mark a blank change.
 */
using System;

using static BriviNia.Core.EnumHelpers.EnumeradoresGerais;

namespace BriviNia.Core.Models
{
	public class Alteracao
	{
		public UsuarioGeral Usuario { get; set; }
		public DateTime DataHora { get; set; }
		public TipoAlteracao TipoAlteracao { get; set; }

		public Alteracao() 
		{
			Usuario = new UsuarioGeral();
			DataHora = DateTime.MinValue;
			TipoAlteracao = TipoAlteracao.NOTHING;
		}
	}
}
