
/*
 * Carries one enrolment of a student in a class at a polo, with its enrolment and monthly values,
 * Moeda, course type and payment flag. It has no logic. String and Moeda fields start null,
 * decimals at 0 and bools false, and the empty constructor leaves them that way.
 */
namespace BriviNia.Core.Models
{
    public class AlunoPosMatricula
    {
        public int CodOrganizacao { get; set; } = default!;
        public string IDMatricula { get; set; } = default!;
        public string Situacao { get; set; } = default!;
        public string IDTurma { get; set; } = default!;
        public string NomeTurma { get; set; } = default!;
        /// <summary>
        /// Amounts are decimal here, while AlunoPreMatricula keeps its ValorMatricula as a string.
        /// </summary>
        public decimal ValorMatricula { get; set; } = default!;
        public decimal ValorMensalidade { get; set; } = default!;
        public string IDPolo { get; set; } = default!;
        public string NomePolo { get; set; } = default!;
        public string emailAluno { get; set; } = default!;
        public Moeda Moeda { get; set; } = default!;
        public decimal ValorMensalidadeIntegral { get; set; } = default!;
        public string TipoCurso { get; set; } = default!;
        public bool EhEADCurso { get; set; } = default!;
        public string IdAluno { get; set; } = default!;
        public string IdPeriodo { get; set; } = default!;
        public decimal ValorMatriculaOnline { get; set; } = default!;
        public string NomeCurso { get; set; } = default!;
        public string Unidade { get; set; } = default!;
        public string LinkContratoFixo { get; set; } = default!;
        public bool BoletoPago { get; set; } = default!;

        public AlunoPosMatricula()
        {
        }
    }
}
