/*
 * Unlike the DateTime.MinValue defaults elsewhere, ValidadeAssinatura starts at the local time
 * when the object is created.
 */
using System;

namespace BriviNia.Core.Models.DiplomaDigital
{
    public class VersoesDiplomasAnuladosDiplomaDigital
    {
        public Guid ID { get; set; } = Guid.Empty;
        public Int64 NumeroVersao { get; set; }
        public String MECNumeroVersao { get; set; } = "";
        public DateTime ValidadeAssinatura { get; set; } = DateTime.Now;
        public Guid IDVersaoGed { get; set; } = Guid.Empty;
    }
}
