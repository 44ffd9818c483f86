namespace BriviNia.Core.Models.PJBank
{
    /// <summary>
    /// Enumeradores utilizados nessa pasta PJBank
    /// </summary>
    public class Enumeradores
    {
        /// <summary>
        /// The numbers are explicit, so poupanca serializes as 0 and corrente as 1. Changing them
        /// changes the value sent.
        /// </summary>
        public enum TiposContas { corrente = 1, poupanca = 0 }


        /// <summary>
        /// Espécies de documentos das cobranças.
        /// </summary>
        public enum EspecieDocumentosItau
        {
            /// <summary>
            /// These values are sent as integers, so reordering or renumbering the members changes
            /// which document kind is sent.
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
            /// Santander uses its own numbering. The same code, for example DM, has a different
            /// value here than in the Itaú enum.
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
