/*
 * Bundles stages, allowed grading concepts and students for an evaluation form; all three lists
 * start empty.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
	public class DadosFichaAvaliativa
	{
		public List<Etapa> Etapas { get; set; }
		public List<Conceito> ConceitosPermitidos { get; set; }
		public List<Aluno> Alunos { get; set; }

		public DadosFichaAvaliativa ()
		{
			Etapas = new List<Etapa> ();
			ConceitosPermitidos = new List<Conceito> ();
			Alunos = new List<Aluno> ();
		}
	}
}
