using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    /// <summary>
    /// A student's final results for the period: one row per subject.
    /// </summary>
    public class ResultadoFinal
    {
        public List<NotasFinais> LstNotasFinais { get; set; } = new List<NotasFinais>();
    }

    /// <summary>
    /// One subject's averages, recoveries and absences per stage (B1..B4), the yearly figures and
    /// the result. Grades travel as text ("7,5" or "7.5", empty when not given); the Cor* and
    /// visibility members are filled by the app for display.
    /// </summary>
    public class NotasFinais
    {
        public Disciplina Disciplina { get; set; } = new Disciplina();
        public string B1Media { get; set; }
        public string B2Media { get; set; }
        public string B3Media { get; set; }
        public string B4Media { get; set; }
        public string B1MediaFinal { get; set; }
        public string B2MediaFinal { get; set; }
        public string B3MediaFinal { get; set; }
        public string B4MediaFinal { get; set; }
        public string B1Recuperacao { get; set; }
        public string B2Recuperacao { get; set; }
        public string B3Recuperacao { get; set; }
        public string B4Recuperacao { get; set; }
        public string B1Faltas { get; set; }
        public string B2Faltas { get; set; }
        public string B3Faltas { get; set; }
        public string B4Faltas { get; set; }
        public string Media { get; set; }
        public string MediaFinal { get; set; }
        public string MediaAprovacao { get; set; }
        public string Recuperacao { get; set; }
        public string Faltas { get; set; }
        public string Resultado { get; set; }

        public string CorFundoLinha { get; set; }
        public double ScreenSizeNotaEtapa { get; set; }
        public string corMedia { get; set; }
        public string corMediaE1 { get; set; }
        public string corMediaE2 { get; set; }
        public string corMediaE3 { get; set; }
        public string corMediaE4 { get; set; }
        public string corMediaFinal { get; set; }
        public string corResultado { get; set; }
        public bool etapa1Visivel { get; set; }
        public bool etapa2Visivel { get; set; }
        public bool etapa3Visivel { get; set; }
        public bool etapa4Visivel { get; set; }
        public bool etapa1VisivelAR { get; set; }
        public bool etapa2VisivelAR { get; set; }
        public bool etapa3VisivelAR { get; set; }
        public bool etapa4VisivelAR { get; set; }
    }

    /// <summary>
    /// One subject's grade, recovery and absences in a single stage.
    /// </summary>
    public class NotasEtapa
    {
        public Disciplina Disciplina { get; set; } = new Disciplina();
        public string Nota { get; set; }
        public string Recuperacao { get; set; }
        public string Faltas { get; set; }
    }
}
