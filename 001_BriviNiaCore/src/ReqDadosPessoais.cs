/*
 * Carries the ids needed to read personal data: student, enrollment and current period.
 */
namespace BriviNia.Core
{
    public class ReqDadosPessoais
    {
        public string Token { get; set; }
        public string IdAluno { get; set; }
        public string IdMatricula { get; set; }
        public string IdPeriodoAtual { get; set; }
    }
}
