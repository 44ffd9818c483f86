/*
 * Plain record with a Guid ID defaulting to Guid.Empty, a Descricao string and an integer Codigo.
 */
using System;

namespace BriviNia.Core.Models.DiplomaDigital
{
    public class MatrizDiploma
    {
        public Guid ID { get; set; } = Guid.Empty;

        public string Descricao { get; set; }

        public int Codigo { get; set; }
    }
}
