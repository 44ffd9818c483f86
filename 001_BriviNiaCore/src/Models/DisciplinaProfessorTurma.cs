/*
 * Links one subject, class, grade and teacher; the constructor sets nothing, so all four start
 * null.
 */
using BriviNia.Core.Models;

namespace BriviNia.Core.Models
{
	public class DisciplinaProfessorTurma
	{
		public Disciplina Disciplina { get; set; }
		public Turma Turma { get; set; }
		public Serie Serie { get; set; }
		public Professor Professor { get; set; }

		public DisciplinaProfessorTurma ()
		{
		}
	}
}
