/*
 * Wraps an EventosGerais with its Operacao. IDMatricula is a Guid, a value type that cannot be
 * null.
 */
using BriviNia.Core.Models;
using System;

namespace BriviNia.Core
{
    public class ReqSalvaEventosGerais
    {
        public string Token { get; set; }
        public EnumeradoresApi.Operacao Operacao { get; set; }
        public EventosGerais EventoGeral { get; set; }
        public Guid IDMatricula { get; set; }
    }
}
