/*
 * Describes one stored document with two Guid keys defaulting to Guid.Empty; the string fields,
 * including the file name, stay null until set.
 */
using System;

namespace BriviNia.Core.Models.DiplomaDigital
{
    public class GEDDiplomaDigital
    {
        public Guid IDVersao { get; set; } = Guid.Empty;
        public Guid IDGed { get; set; } = Guid.Empty;
        public String Documento { get; set; }
        public String Atividade { get; set; }
        public String Serie { get; set; }
        public String Codigo { get; set; }
        public String Versao { get; set; }

        public String NomeArquivo { get; set; }
    }
}
