namespace BriviNia.Core.Models
{
    /// <summary>
    /// Counts of what the user has not read yet, per kind, and in all.
    /// </summary>
    public class NotificacoesPendentes
    {
        public int Alertas { get; set; }
        public int Avisos { get; set; }
        public int DebitoDocumentos { get; set; }
        public int Eventos { get; set; }
        public int Financeiro { get; set; }
        public int Ocorrencias { get; set; }
        public int PlanoEnsino { get; set; }
        public int Professor { get; set; }
        public int Provas { get; set; }
        public int VideoAulas { get; set; }
        public int total { get; set; }
        public int Agenda { get; set; }
        public int Comunicacao { get; set; }
        public int Academico { get; set; }
        public int Administrativo { get; set; }
    }
}
