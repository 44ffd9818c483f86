/*
 * DataHoraInicio is non-nullable, so an unset value reads DateTime.MinValue.
 */
using System;

namespace BriviNia.Core
{
    public class ReqUltimasMensagens
    {
        public string Token { get; set; }
        public DateTime DataHoraInicio { get; set; }
    }
}
