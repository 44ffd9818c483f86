/*
 * Nests enums whose member names and order carry meaning elsewhere. ResponseDiplomaDigital
 * compares VersoesDiplomaDigitalMEC and SequenciaAssinaturaRealizar values with < and >, and it
 * matches TipoAssinatura and TipoAssinaturaxCertificado against stored strings through their
 * ToString() names, so renaming a member breaks that match.
 */
namespace BriviNia.Core.Models.DiplomaDigital
{
    public class EnumeradoresDiplomaDigital
    {
        public enum TipoAssinatura
        {
            DADOS_DIPLOMA,
            DADOS_REGISTRO,
            DIPLOMA,
            HISTORICO_FINAL,
            HISTORICO_PARCIAL,
            DOCUMENTACAO_ACADEMICA,
            DIPLOMAS_ANULADOS
        }

        /// <summary>
        /// Values rise by position, so a new version must be inserted in order. v1_04_1 is the
        /// threshold below which the history step is skipped.
        /// </summary>
        public enum VersoesDiplomaDigitalMEC
        {
            v1_00,
            v1_01,
            v1_02,
            v1_03,
            v1_04_1,
            v1_05
        }

        public enum TipoAssinaturaxCertificado
        {
            A3_eCPF,
            A3_eCNPJ,
            A1_eCPF,
        }

        public enum StatusAssinaturaDocumentos
        {
            ABERTO,
            PENDENTE,
            ASSINADO,
            CANCELADO
        }

        public enum StatusAlunoDiploma
        {
            PENDENTE,
            NAO_GERADO,
            AGUARDANDO_ASSINATURA,
            EMITIDO,
            CANCELADO
        }

        public enum TipoHistoricoEscolar
        {
            HISTORICO_INTEGRAL_FINAL,
            HISTORICO_PARCIAL,
            HISTORICO_SIMPLES_CONFERENCIA
        }

        /// <summary>
        /// Steps are numbered in signing order; inserting or moving a member changes which steps
        /// count as past Diploma_CNPJ.
        /// </summary>
        public enum SequenciaAssinaturaRealizar
        {
            DadosDiploma_CPF,
            DadosRegistro_CPF,
            DadosDiploma_CNPJ,
            Diploma_CNPJ,
            HistoricoEscolarFinal_CNPJ,
            DocumentacaoAcademica_CNPJ,
            ENCERRADO,
        }
    }
}
