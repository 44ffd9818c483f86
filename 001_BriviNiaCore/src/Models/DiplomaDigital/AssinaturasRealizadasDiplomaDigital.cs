namespace BriviNia.Core.Models.DiplomaDigital
{
    /// <summary>
    /// A signature already made on a diploma document: the names of its
    /// EnumeradoresDiplomaDigital.TipoAssinatura and TipoAssinaturaxCertificado members.
    /// </summary>
    public class AssinaturasRealizadasDiplomaDigital
    {
        public string TipoAssinatura { get; set; } = "";
        public string TipoCertificado { get; set; } = "";
    }
}
