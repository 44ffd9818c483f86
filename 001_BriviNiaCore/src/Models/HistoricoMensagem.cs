/*
 * Pairs a message with its list of status changes.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    public class HistoricoMensagem
    {
        public Mensagem Mensagem { get; set; }
        public List<StatusMensagem> Historico { get; set; }
    }
}
