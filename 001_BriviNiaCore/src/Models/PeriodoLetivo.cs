using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    /// <summary>
    /// A school period, with the user's types in it and the link to its signed contract.
    /// </summary>
    public class PeriodoLetivo
    {
        public string Id { get; set; }
        public string NomePeriodo { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public string LinkContratoAluno { get; set; }
        public List<TiposUsuarios> TiposUsuario { get; set; } = new List<TiposUsuarios>();

        public override string ToString() => NomePeriodo ?? "";
    }
}
