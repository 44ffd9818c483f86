using System.Collections.Generic;

namespace BriviNia.Core
{
    /// <summary>
    /// Request to print the publications listed by their ids.
    /// </summary>
    public class ReqImprimePublicacao
    {
        /// <summary>
        /// Token de autenticação da API
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Obrigatório para ser utilizado na busca do caminho do campo Imagem no PathXML
        /// </summary>
        public string IdPeriodo { get; set; }

        /// <summary>
        /// Códigos das publicações que se espera buscar os dados.
        /// </summary>
        public List<string> IdsPublicacoes { get; set; }
    }

}
