/*
 * Student information query by period, student, enrollment, employee and unit ids. Versao is an
 * int that is 0 unless set.
 */
namespace BriviNia.Core
{
    public class ReqInformacaoAluno
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public string IdAluno { get; set; }
        public string IdMatricula { get; set; }
        public string IdFuncionario { get; set; }

        public string IdUnidadexTipoCurso { get; set; }

        public int Versao { get; set; }
    }
}
