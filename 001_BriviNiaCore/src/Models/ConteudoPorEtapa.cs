/*
 * Holds the content worked on for one class, stage and subject, keyed by their IDs, along with the
 * subject and teacher display names.
 */
namespace BriviNia.Core.Models
{
	public class ConteudoPorEtapa
	{
		public string Id { get; set; }

		//Tabelas de filtro
		public string IdTurma { get; set; }
		public string IdEtapa { get; set; }
		public string IdDisciplina { get; set; }

		//Nome da Disciplina, Professor...

		public string NomeDisciplina { get; set; }
		public string IdProfessor { get; set; }
		public string NomeProfessor { get; set; }
		public string ApelidoProfessor { get; set; }
		public string ConteudoTrabalhado { get; set; }

		public ConteudoPorEtapa ()
		{
		}
	}
}
