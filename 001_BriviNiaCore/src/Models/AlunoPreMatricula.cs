
/*
 * Pairs a student id and enrolment id with a Turma, a ValorMatricula held as text, a period id and
 * an enabled flag. MotivoRecusa starts at the enum's zero value.
 */
namespace BriviNia.Core.Models
{
    public class AlunoPreMatricula
    {
        public string IdAluno { get; set; } = default!;
        public string IdMatricula { get; set; } = default!;
        public Turma Turma { get; set; } = default!;
        public string ValorMatricula { get; set; } = default!;
        public string IdPeriodoLetivo { get; set; } = default!;
        public bool Habilitado { get; set; } = default!;
        public EnumeradoresApi.MotivoRecusaMatricula MotivoRecusa { get; set; } = default!; 

        public AlunoPreMatricula()
        {
        }
    }
}
