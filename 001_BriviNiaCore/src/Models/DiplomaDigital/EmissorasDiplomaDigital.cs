/*
 * Plain record whose Descricao starts empty and whose Tipo character starts as 'A'.
 */
using System;

namespace BriviNia.Core.Models.DiplomaDigital
{
    public class EmissorasDiplomaDigital
    {
        public Guid ID { get; set; } = Guid.Empty;
        public String Descricao { get; set; } = "";
        public Char Tipo { get; set; } = 'A';
    }
}
