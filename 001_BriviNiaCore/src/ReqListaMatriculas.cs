using System.Collections.Generic;

namespace BriviNia.Core
{
    /// <summary>
    /// Request for several enrolments at once by their ids.
    /// </summary>
    public class ReqListaMatriculas
    {
        /// <summary>
        /// String de autorização de acesso a API (fixo)
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// The lower-case name is serialised as written.
        /// </summary>
        public List<string> listaIdMatriculas { get; set; }
    }
}
