/*
 * Presence data for one enrollment on one date. TipoAula holds the enum's zero value when not set.
 */
using System;

namespace BriviNia.Core
{
    public class ReqLancarPresenca
    {
        public string Token { get; set; }
        public string IdMatricula { get; set; }
        public DateTime DataPresenca { get; set; }
        public EnumeradoresApi.TipoAula TipoAula { get; set; }
    }
}
