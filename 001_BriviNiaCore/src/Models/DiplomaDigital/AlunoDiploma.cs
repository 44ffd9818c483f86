/*
 * Holds a person's identity and contact fields as plain data. ID starts as Guid.Empty and
 * DataNascimento as DateTime.MinValue instead of null, while every string field starts null.
 */
using System;

namespace BriviNia.Core.Models.DiplomaDigital
{
    public class AlunoDiploma
    {
        public Guid ID
        {
            get;
            set;
        } = Guid.Empty;

        public string Nome { get; set; }

        public string NomeSocial { get; set; }

        public string NumMatricula { get; set; }

        public DateTime DataNascimento { get; set; } = DateTime.MinValue;

        public string Email { get; set; }

        public string Celular { get; set; }

        public string RG { get; set; }

        public string CPF { get; set; }
    }
}
