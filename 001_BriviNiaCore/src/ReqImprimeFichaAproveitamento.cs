namespace BriviNia.Core
{
    /// <summary>
    /// Request to print a student's performance record for one stage.
    /// </summary>
    public class ReqImprimeFichaAproveitamento
    {
        /// <summary>
        /// Token de autenticação da API
        /// </summary>
        public string Token { get; set; }

        public string IdAluno { get; set; }
        public string IdPeriodo { get; set; }
        public string IdEtapa { get; set; }
    }
}
