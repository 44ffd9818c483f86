namespace BriviNia.Core.Models.Fintechs
{
    /// <summary>
    /// Enumeradores utilizados nessa pasta Fintechs
    /// </summary>
    public class Enumeradores
    {
        /// <summary>
        /// Enumerador para selecionar uma operadora de Fintech (por exemplo PJBank ou Kedu)
        /// </summary>
        public enum Fintechs
        {
            /// <summary>
            /// GERAL, para pegar as credenciais gerais de todas as Fintechs, faz o seguinte:
            /// Caso na Tabela CREDENCIAIS_API esteja todas as colunas NOME_API como GERAL, busca o registro delas (na tabela que vai existir o registro de credenciais
            /// delas), caso não, busca o registro na tabela CREDENCIAIS, ele vai buscar na coluna FINTECH, se está como GERAL, se retornar NULL
            /// (caso tenha sido removido somente as credenciais de ParceiroInstituicao) aí vai ter que deixar vários usuários diferentes na tabela
            /// CREDENCIAIS_API e aí ele pega todos os registros de Fintechs que estão assim: NOME_API: PJBANK
            /// </summary>
            GERAL,

            /// <summary>
            /// Representa uma plataforma FINTECH.
            /// </summary>
            PJBANK,

            /// <summary>
            /// Representa uma plataforma FINTECH.
            /// </summary>
            YOUPAY,

            /// <summary>
            /// Representa uma plataforma FINTECH.
            /// </summary>
            KEDU,

            /// <summary>
            /// Representa uma plataforma FINTECH.
            /// </summary>
            BB,

            /// <summary>
            /// Representa uma plataforma FINTECH.
            /// </summary>
            ISAAC,

            /// <summary>
            /// Representa uma plataforma FINTECH.
            /// </summary>
            EDUPAY
        }

        /// <summary>
        /// TIpos das contas.
        /// </summary>
        public enum TiposContas { corrente = 1, poupanca = 0 }

        /// <summary>
        /// Espécies de documentos das cobranças.
        /// </summary>
        public enum EspecieDocumentosItau
        {
            /// <summary>
            /// Sent as integers. Reordering or renumbering the members changes the document kind
            /// sent to the bank.
            /// </summary>
            CT = 0,
            CS = 1,
            CPS = 2,
            DD = 3,
            DM = 4,
            DS = 5,
            EC = 6,
            LC = 7,
            ME = 8,
            ND = 9,
            NP = 10,
            NS = 11,
            RC = 12
        }

        /// <summary>
        /// Espécies de documentos das cobranças.
        /// </summary>
        public enum EspecieDocumentosSantander
        {
            /// <summary>
            /// Numbered independently of the Itaú enum, so the same code name can map to a
            /// different number.
            /// </summary>
            AP = 0,
            CH = 1,
            DM = 2,
            DS = 3,
            LC = 4,
            ND = 5,
            NP = 6,
            NR = 7,
            RC = 8,
        }
    }
}
