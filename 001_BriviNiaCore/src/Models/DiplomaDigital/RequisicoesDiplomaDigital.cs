/*
 * Nests the request bodies as separate classes, each a flat set of properties with no logic.
 * Value-type members that are not nullable take their defaults when left unset: Guid.Empty for
 * Guids and the first member for enums. So a missing TipoAssinatura reads as DADOS_DIPLOMA.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models.DiplomaDigital
{
    public class RequisicoesDiplomaDigital
    {
        public class reqLogin
        {
            public String Usuario { get; set; }
            public String Senha { get; set; }
            public Guid IDOrganizacao { get; set; }
        }

        public class reqRestauraSenha
        {
            public Guid IDOrganizacao { get; set; }
            public String Usuario { get; set; }
            public String Email { get; set; }
        }

        public class reqGeraDiplomaDigital
        {
            public Guid idEmissora { get; set; }
            public Guid idRegistradora { get; set; }
            /// <summary>
            /// Starts as an empty list rather than null, so callers can add to it or count it
            /// without a null check.
            /// </summary>
            public List<Guid> idsMatrizAlunos { get; set; } = new List<Guid>();
        }

        public class reqAnulaDiplomaDigital
        {
            public Guid IDMatriz { get; set; }
            public String MotivoAnulacao { get; set; }
            public String Anotacao { get; set; }
        }

        public class reqAlteraSenhaDiplomaDigital
        {
            public String SenhaNova { get; set; }
            public String SenhaAntiga { get; set; }
        }

        public class reqAbreProcessoAssinaturaDiplomaDigital
        {

            public Guid IDAluno { get; set; }
            public Guid IDGed { get; set; }
            public Guid IDMatrizAluno { get; set; }

            /*Somente será informado em caso de operações em DIPLOMAS ANULADOS onde o diploma é gerado posteriormente*/
            public Guid? IDGedDiplomaDigital { get; set; }

            /// <summary>
            /// Nullable, unlike IDPedidoAssinatura below, which falls back to Guid.Empty when not
            /// given.
            /// </summary>
            public Guid? IDDocumentoAssinar { get; set; }
            public EnumeradoresDiplomaDigital.TipoAssinatura TipoAssinatura { get; set; }
            /// <summary>
            /// Defaults to A3_eCPF, the enum's first member, when not given.
            /// </summary>
            public EnumeradoresDiplomaDigital.TipoAssinaturaxCertificado TipoAssinaturaxCertificado { get; set; }
            public Guid IDPedidoAssinatura { get; set; }
        }

        public class reqAtualizaProcessoAssinaturaDiplomaDigital
        {
            public Guid IDProcesso { get; set; }
            /// <summary>
            /// Left unset, this reads as ABERTO, the enum's first member.
            /// </summary>
            public EnumeradoresDiplomaDigital.StatusAssinaturaDocumentos Status { get; set; }

            /// <summary>
            /// Holds file content as Base64 text; nothing here decodes it.
            /// </summary>
            public String ArqBase64 { get; set; }

            public String TipoCertificado { get; set; }
            public String NomeCertificado { get; set; }
        }

        public class reqLogAppAssinador
        {
            public String Token { get; set; }
            public String Log { get; set; }
        }
    }
}
