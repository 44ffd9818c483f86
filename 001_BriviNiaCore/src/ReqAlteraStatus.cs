/*
 * Holds one Status for the whole Ids list. The list is null unless assigned.
 */
using System.Collections.Generic;

namespace BriviNia.Core
{
    public class ReqAlteraStatus
    {
        public string Token { get; set; }
        public List<string> Ids { get; set; }
        public EnumeradoresApi.TipoStatusNotificacao Status { get; set; }
    }
}
