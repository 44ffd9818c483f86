/*
 * Holds a signer's name, signed flag and type; TipoAssinanteString shows the enum name with
 * underscores turned into spaces.
 */
using System;

namespace BriviNia.Core.Models
{
    public class Assinante
    {
        public string Nome { get; set; }
        public bool Assinado { get; set; }
        public TipoAssinanteMatriculaOnline TipoAssinante { get; set; }

        public string TipoAssinanteString { get { return TipoAssinante.ToString().Replace("_", " "); } }
    }
}
