/*
 * Holds a teacher id and a period id with the Token.
 */
namespace BriviNia.Core
{
    public class ReqInformacaoProfessor
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public string IdProfessor { get; set; }
    }
}
