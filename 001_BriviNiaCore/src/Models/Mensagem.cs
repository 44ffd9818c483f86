/*
 * Holds a message with its contact and subject ids, content, time and notification status from
 * EnumeradoresApi.
 */
using System;

namespace BriviNia.Core.Models
{
    public class Mensagem
    {
        public string Id { get; set; }
        public string IdContato { get; set; }
        public string IdAssunto { get; set; }
        public string Conteudo { get; set; }
        public DateTime DataHora { get; set; }
        public EnumeradoresApi.TipoStatusNotificacao Status { get; set; }
    }
}
