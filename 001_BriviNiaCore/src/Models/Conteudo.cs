/*
 * Records the lesson content given on one date for a subject, class and teacher, with classwork,
 * homework and attached files.
 */
using System;
using System.Collections.Generic;
using BriviNia.Core.Models;

namespace BriviNia.Core.Models
{
	public class Conteudo
	{
		public string Id { get; set; }
		public Disciplina Disciplina { get; set; }
		public Turma Turma { get; set; }
		public Professor Professor { get; set; }
		public DateTime Data { get; set; }
		public string ConteudoDado { get; set; }
		public string AtividadesSala { get; set; }
		/// <summary>
		/// True when IsNullOrEmpty reports false and the text is not exactly "false". The
		/// comparison is case-sensitive, so "False" yields true.
		/// </summary>
		public bool EmSala {
			get {
				if (!AtividadesSala.IsNullOrEmpty () && AtividadesSala != "false")
					return true;
				else
					return false;
			}
		}
		public string TarefaCasa { get; set; }
		public DateTime DataEntregaTarefa { get; set; }
		public bool EhPainel { get; set; }
		public bool EhDiario { get; set; }
		public List<Arquivo> ListaArquivos { get; set; }
		public DateTime? DataInicioTarefa { get; set; }
		public DateTime? DataFimTarefa { get; set; }
	}
}
