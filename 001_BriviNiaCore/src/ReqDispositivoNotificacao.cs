/*
 * Device notification data. removerDispositivo is a plain bool that stays false unless the caller
 * sets it.
 */
namespace BriviNia.Core
{
    public class ReqDispositivoNotificacao
    {
        public bool removerDispositivo { get; set; }
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public string TokenDispositivo { get; set; }
        public string IdUsuario { get; set; }
        public string TipoDispositivo { get; set; }
    }
}
