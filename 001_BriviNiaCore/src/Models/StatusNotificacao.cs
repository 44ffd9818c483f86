/*
 * One status with its time; Informacao.ObtemUltimoStatus picks the entry with the latest
 * DataHoraStatus.
 */
using System;

namespace BriviNia.Core.Models
{
    public class StatusNotificacao
    {
        public EnumeradoresApi.TipoStatusNotificacao Status { get; set; }
        public DateTime DataHoraStatus { get; set; }

        public StatusNotificacao()
        {
        }
    }
}
