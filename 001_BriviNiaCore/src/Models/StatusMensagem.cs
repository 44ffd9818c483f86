/*
 * Records which user had a message in which notification status, and when.
 */
using System;

namespace BriviNia.Core.Models
{
    public class StatusMensagem
    {
        public Usuario Usuario { get; set; }
        public DateTime DataHora { get; set; }
        public EnumeradoresApi.TipoStatusNotificacao Status { get; set; }
    }
}
