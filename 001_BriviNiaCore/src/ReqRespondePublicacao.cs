using BriviNia.Core.Models;
using System.Collections.Generic;

namespace BriviNia.Core
{
    /// <summary>
    /// Request for a user to answer a publication, with optional files attached.
    /// </summary>
    public class ReqRespondePublicacao
    {
        /// <summary>
        /// String de autorização de acesso a API (fixo)
        /// </summary>
        public string Token { get; set; }
        public string IdPublicacao { get; set; }
        public string IdUsuario { get; set; }
        public string Resposta { get; set; }
        /// <summary>
        /// May be null when the answer has no files.
        /// </summary>
        public List<Arquivo> Arquivos { get; set; }
    }
}
