/*
 * Holds the data for a diploma: graduate, tax id, course, issuing and registering institutions,
 * dates of entry, completion, issue, registration and official-gazette publication, and issue and
 * registration numbers.
 */
using System;

namespace BriviNia.Core.Models
{
    //Classe para armazenar os dados do diploma
    public class Diploma
    {
        public string Formando { get; set; }
        public string CPF { get; set; }
        public string Curso { get; set; }
        public string IESExpedidora { get; set; }
        public string IESRegistradora { get; set; }
        public DateTime DataIngresso { get; set; }
        public DateTime DataConclusao { get; set; }
        public DateTime DataExpedicao { get; set; }
        public DateTime DataRegistro { get; set; }
        public string NumeroExpedicao { get; set; }
        public string NumeroRegistro { get; set; }
        public DateTime DataPublicacaoDiarioOficialUniao { get; set; }
    }
}
