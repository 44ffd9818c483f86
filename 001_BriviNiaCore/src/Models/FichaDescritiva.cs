/*
 * A descriptive assessment entry for one enrollment, stage, section, subject and teacher. It holds
 * both the raw IDs and the matching objects, and nothing here keeps the two in step.
 */
namespace BriviNia.Core.Models
{
	public class FichaDescritiva
	{
		public string IdFichaDescritiva { get; set; }
		public string IdEtapa { get; set; }
		public string IdSecao { get; set; }
		public string IdMatricula { get; set; }
		public string IdFuncionario { get; set; }
		public string IdDisciplina { get; set; }

		public int Ordem { get; set; }

		public string Descricao { get; set; }

		public Etapa Etapa { get; set; }
		public Secao Secao { get; set; }
		public Aluno Aluno { get; set; }
		public Professor Professor { get; set; }
		public Disciplina Disciplina { get; set; }

		public FichaDescritiva ()
		{
		}
	}
}
