/*
 * Ties a distance-learning enrollment id to its hub, course, student and financial record.
 */
namespace BriviNia.Core.Models
{
    public class MatriculaEAD
    {
        public string Id { get; set; }
        public Polo Polo { get; set; }
        public Curso Curso { get; set; }
        public Aluno Aluno { get; set; }
        public Financeiro Financeiro { get; set; }
    }
}
