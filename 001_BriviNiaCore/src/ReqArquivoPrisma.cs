/*
 * File-save request keyed by IDOrganizacao rather than a Token. It also holds a target folder and
 * a flag for keeping the same name.
 */
using BriviNia.Core.Models;

namespace BriviNia.Core
{
    public class ReqArquivoPrisma
    {
        public string IDOrganizacao { get; set; }
        public Arquivo Arquivo { get; set; }
        public PastaSalvarArquivo PastaSalvar { get; set; }
        public bool SalvarComMesmoNome { get; set; }

        /// <summary>
        /// Each member has an explicit integer value. Because CONTRATOS_ASSINADOS is 0, an unset
        /// PastaSalvar selects it.
        /// </summary>
        public enum PastaSalvarArquivo
        {
            CONTRATOS_ASSINADOS = 0,
            PDFS = 1,
            FILES = 2,
            IMAGES = 3,
            SERVICES = 4
        }
    }
}
