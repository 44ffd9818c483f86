/*
 * Holds a message sent to a group subject, with its content and time.
 */
using System;

namespace BriviNia.Core.Models
{
    public class MensagemGrupo
    {
        public string Id { get; set; }
        public AssuntoGrupo AssuntoGrupo { get; set; }
        public string Conteudo { get; set; }
        public DateTime DataHora { get; set; }
    }
}
