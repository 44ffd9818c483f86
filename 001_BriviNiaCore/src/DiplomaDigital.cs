namespace BriviNia.Core
{
    /// <summary>
    /// Types for requesting and validating digital-diploma documents.
    /// </summary>
    public class DiplomaDigital
    {
        /// <summary>
        /// Tipo de documento para ser solicitado para download
        /// </summary>
        public enum TipoDownloadDocumento
        {
            /// <summary>
            /// RVDD is 0 and XML is 1.
            /// </summary>
            RVDD,
            XML
        }
    }

    /// <summary>
    /// Request to check a diploma XML sent as base64 against a validation code.
    /// </summary>
    public class ReqDiplomaDigitalValidaXml
    {
        /// <summary>
        /// PK do Organizacao
        /// </summary>
        public string IDOrganizacao { get; set; }

        /// <summary>
        /// Codigo de Validação
        /// </summary>
        public string CodigoValidacao { get; set; }

        /// <summary>
        /// Arquivo do Xml no formato Base64
        /// </summary>
        public string fileBase64 { get; set; }
    }

    /// <summary>
    /// Request to check a validation code together with a text supplied by the student.
    /// </summary>
    public class ReqDiplomaDigitalValidaCodigoALUNO
    {
        /// <summary>
        /// PK do Organizacao
        /// </summary>
        public string IDOrganizacao { get; set; }

        /// <summary>
        /// Codigo de Validação
        /// </summary>
        public string CodigoValidacao { get; set; }

        /// <summary>
        /// Codigo Emissor
        /// </summary>
        public string TextoValidar { get; set; }
    }
}
