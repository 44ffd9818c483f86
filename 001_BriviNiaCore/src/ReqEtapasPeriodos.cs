namespace BriviNia.Core
{
    /// <summary>
    /// Request for the stages of a period or a school unit.
    /// </summary>
    public class ReqEtapasPeriodos
    {
        /// <summary>
        /// Token de autenticação da API
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Preenchido no caso de querer buscar somente as etapas do período informado.
        /// </summary>
        public string IdPeriodo { get; set; }

        /// <summary>
        /// Preenchido para buscar as etapas de todos os cursos.
        /// </summary>
        public string IdUnidade { get; set; }

        /// <summary>
        /// Preenchido para buscar somente a etapa que possui ele como padrão de notificação.
        /// </summary>
        public string IdEtapaPadrao { get; set; }
    }
}
