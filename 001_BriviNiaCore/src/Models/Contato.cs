/*
 * Models a chat contact with an unread count and last-message time. Both constructors set every
 * field, so a new Contato or TiposUsuarios holds empty strings, empty lists and Vazio instead of
 * nulls.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
	public class Contato
	{
		public string Id { get; set; }
		public string Nome { get; set; }
		public string Foto { get; set; }
		public TiposUsuarios TiposUsuarios { get; set; }
		public int MensagensNaoVisualizadas { get; set; }
		public DateTime DataHoraUltimaMensagem { get; set; }

		public Contato ()
		{
			Id = "";
			Nome = "";
			Foto = "";
			TiposUsuarios = new TiposUsuarios ();
			MensagensNaoVisualizadas = 0;
			DataHoraUltimaMensagem = DateTime.MinValue;
		}
	}

	public class TiposUsuarios
	{
		public EnumeradoresApi.ApiTipoUsuario TipoUsuario { get; set; }

		/// <summary>
		/// A user can belong to several groups and hold several permissions; both lists start
		/// empty.
		/// </summary>
		public List<string> Grupos { get; set; }
		public List<EnumeradoresApi.ApiPermissao> Permissao { get; set; }

		public TiposUsuarios()
		{
			Permissao = new List<EnumeradoresApi.ApiPermissao> ();
			Grupos = new List<string> ();
			TipoUsuario = EnumeradoresApi.ApiTipoUsuario.Vazio;
		}
	}
}
