namespace BriviNia.Core.Models
{
    /// <summary>
    /// Whether an enrolment may be renewed online, and through which system.
    /// </summary>
    public class RematriculaDalsano
    {
        public EnumeradoresApi.TipoSistemaMatricula TipoSistemaMatricula { get; set; }
        public EnumeradoresApi.SituacaoRematriculaOnline Situacao { get; set; }
    }
}
