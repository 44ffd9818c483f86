/*
 * Models an event with a title, description, time, importance flag and type; both classes use the
 * given name as their Id.
 */
using System;

namespace BriviNia.Core.Models
{
	public class Acontecimento
	{
		public string Id { get; set; }
		public string Titulo { get; set; }
		public string Descricao { get; set; }
		public DateTime DataHora { get; set; }
		public bool Importante { get; set; }
		public TipoAcontecimento Tipo { get; set; }

		public Acontecimento(string titulo, TipoAcontecimento tipo)
		{
			// Id and Titulo start equal, but changing one later does not change the other.
			this.Id = this.Titulo = titulo;
			this.Tipo = tipo;
		}
	}

	public class TipoAcontecimento
	{
		public TipoAcontecimento(string nome)
		{
			this.Id = this.Nome = nome;
		}

		public string Id { get; set; }
		public string Nome { get; set; }

		public override string ToString()
		{
			// Returns empty text instead of null when Nome is unset.
			return Nome != null ? Nome : "";
		}
	}
}
