/*
 * Plain record holding a Guid ID that defaults to Guid.Empty and a Situacao string.
 */
using System;

namespace BriviNia.Core.Models.DiplomaDigital
{
    public class MatriculaDiploma
    {
        public Guid ID { get; set; } = Guid.Empty;

        public string Situacao { get; set; }
    }
}
