/*
 * Identifies one boleto within a period letivo, plus the Token.
 */
namespace BriviNia.Core
{
    public class ReqBoleto
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public string IdBoleto { get; set; }
    }
}
