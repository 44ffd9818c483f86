/*
 * One student's row in an attendance diary: identity, enrollment status, transfer data and per-day
 * entries, whose list starts empty. DataTransferencia is text, not a date.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    public class DiarioFrequencia
    {
        public DiarioFrequencia()
        {
            lstFrequencia = new List<DiarioFrequenciaDia>();
        }

        public string IdAluno { get; set; }
        public string NomeAluno { get; set; }
        public string SituacaoMatricula { get; set; }
        public bool Transferido { get; set; }
        public string DataTransferencia { get; set; }
        public string CodigoAluno { get; set; }
        public List<DiarioFrequenciaDia> lstFrequencia { get; set; }
    }
}
