/*
 * Plain record with a Guid ID defaulting to Guid.Empty, an integer Codigo and Nome.
 */
using System;

namespace BriviNia.Core.Models.DiplomaDigital
{
    public class CursoDiploma
    {
        public Guid ID { get; set; } = Guid.Empty;

        public int Codigo { get; set; }

        public string Nome { get; set; }
    }
}
