/*
 * Carries the enrollment, period and exam ids together with a Senha string, on which this type
 * makes no checks.
 */
namespace BriviNia.Core
{
    public class ReqBuscaProvaOnline
    {
        public string Token { get; set; }
        public string IdMatricula { get; set; }
        public string IdPeriodo { get; set; }
        public string Senha { get; set; }
        public string IdProvaOnline { get; set; }
    }
}
