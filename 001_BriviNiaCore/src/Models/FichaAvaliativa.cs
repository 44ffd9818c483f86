/*
 * A nested evaluation form: one ficha per enrollment holds its evaluated subjects, each subject
 * its evaluated aspects, and each aspect its concepts. Each constructor creates its child list, so
 * every list starts empty.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
	public class FichaAvaliativa
	{
		public string IdMatricula { get; set; }
		public List<DisciplinaAvaliada> DisciplinasAvaliadas { get; set; }

		public FichaAvaliativa ()
		{
			DisciplinasAvaliadas = new List<DisciplinaAvaliada> ();
		}
	}

	public class DisciplinaAvaliada
	{
		public Disciplina Disciplina { get; set; }
		public List<AspectoAvaliado> AspectosAvaliados { get; set; }

		public DisciplinaAvaliada ()
		{
			AspectosAvaliados = new List<AspectoAvaliado> ();
		}
	}

	public class AspectoAvaliado
	{
		public string Id { get; set; }
		public string Descricao { get; set; }
		public List<Conceito> Conceitos { get; set; }

		public AspectoAvaliado ()
		{
			Conceitos = new List<Conceito> ();
		}
	}

	/// <summary>
	/// A concept carries its enrollment, subject, aspect and stage IDs itself, so it names its
	/// place without needing the parent objects.
	/// </summary>
	public class Conceito
	{
		public string IdMatricula { get; set; }
		public string IdDisciplina { get; set; }
		public string IdAspecto { get; set; }
		public string IdEtapa { get; set; }
		public int Ordem { get; set; }
		public string IdFichaAvaliativa { get; set; }
		public string IdConceito { get; set; }
		public string Abreviatura { get; set; }
		public string Descricao { get; set; }

		public Conceito()
		{
			Ordem = 0;
		}
	}
}
