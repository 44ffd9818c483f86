using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    /// <summary>
    /// One record of the student's day (discipline record, absence, turnstile entry or exit),
    /// with its read-status history.
    /// </summary>
    public class Ocorrencia
    {
        public string IdOcorrencia { get; set; }
        public DateTime DataHora { get; set; }
        public string DataFormatada { get; set; }
        public string NomeTipo { get; set; }
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public string NomeDisciplina { get; set; }
        public string Providencia { get; set; }
        public List<StatusNotificacao> ListaStatus { get; set; } = new List<StatusNotificacao>();
        public StatusNotificacao UltimoStatus => Informacao.ObtemUltimoStatus(ListaStatus);
    }
}
