namespace BriviNia.Core
{
    /// <summary>
    /// Renewal event record, carrying the browser, network and location data of the client that
    /// raised it.
    /// </summary>
    public class ReqEventosRenovacaoMatricula
    {
        public string Token { get; set; }
        public string IdPeriodo { get; set; }
        public string IdMatricula { get; set; }
        public string IdUsuario { get; set; }
        public string IdOrganizacao { get; set; }
        public string SistemaDisparou { get; set; }
        public string PaginaDisparou { get; set; }
        public string Evento { get; set; }
        public string NomeBrowser { get; set; }
        public string VersaoBrowser { get; set; }
        public string UserAgentBrowser { get; set; }
        public string IP { get; set; }
        public string Pais { get; set; }
        public string Estado { get; set; }
        public string Cidade { get; set; }
        public string CEP { get; set; }
        public string TimeZone { get; set; }
        /// <summary>
        /// Coordinates are sent as text, so their format is left to the sender.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public bool ConfirmacaoEmail { get; set; }
        public string LinkConfirmacaoEmail { get; set; }

        /// <summary>
        /// Passar Boleto, Cartão ou depósito
        /// </summary>
        public string FormaPagamentoRenovacaoMatricula { get; set; }

        /// <summary>
        /// The chosen due date of the first instalment; non-nullable, so DateTime.MinValue when
        /// unset.
        /// </summary>
        public System.DateTime DataVencimentoPagamentoRenovacaoMatricula { get; set; }

        /// <summary>
        /// Passar a quantidade de parcelas para o financeiro.
        /// </summary>
        public int QtdParcelasPagamentoRenovacaoMatricula { get; set; }

        /// <summary>
        /// Passar O ID da pré-matrícula do aluno que está querendo fazer a renovação de matrícula. 
        /// Isso garantirá que se existir pendências da matrícula anterior impeça o aluno de finalizar o processo de renovação de matrícula.
        /// </summary>
        public string IdMatriculaAnteriorRenovacaoMatriculaDalsano { get; set; }
        /// <summary>
        /// A code sent alongside the email confirmation fields.
        /// </summary>
        public string CodigoEmail { get; set; }
    }
}
