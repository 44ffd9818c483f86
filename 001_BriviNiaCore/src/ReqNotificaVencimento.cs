/*
 * Holds a period id and an Antecipado flag that is false unless set.
 */
namespace BriviNia.Core
{
    public class ReqNotificaVencimento
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public bool Antecipado { get; set; }
    }
}
