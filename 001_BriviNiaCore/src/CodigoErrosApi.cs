/*
 * Lists the error codes that matriculation renewal can report, as an enum nested in a holder
 * class.
 */
namespace BriviNia.Core
{
    public class CodigoErrosApi
    {

        /// <summary>
        /// Erros da renovação de matrícula
        /// </summary>
        public enum ErrosRenovacaoMatricula
        {
            /// <summary>
            /// Equals zero, so an unset value of this enum reads as no error.
            /// </summary>
            SemErro,
            DataLiberacao,
            QtdParcelasDevidas,
            NumReprovacoes,
            BoletoNaoGerado,
            SemResponsavelFinanceiro,
            SemPermissao,
            DebitoDocumento,
            SemEmailResponsavelFinanceiro,
            EmailIguaisRespFinanceiros
        }
    }

}
