/*
 * Holds a person's contact record: name, photo, full address, three phone numbers, two emails,
 * notes and attached files. The constructor starts the file list empty so files can be added at
 * once.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    public class DadosPessoais
    {
        public string Id { get; set; }

        /// <summary>
        /// Each UsaMascara flag pairs with the phone field of the same suffix, and all three
        /// default to true on every new instance.
        /// </summary>
        public bool UsaMascaraTelefoneResidencia { get; set; } = true;
        public bool UsaMascaraTelefoneComercial { get; set; } = true;
        public bool UsaMascaraCelular { get; set; } = true;

        public string Nome { get; set; }
        public string Foto { get; set; }
        public string Logradouro { get; set; }
        public string Quadra { get; set; }
        public string Lote { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        public string CEP { get; set; }
        public string TelefoneResidencia { get; set; }
        public string TelefoneComercial { get; set; }
        public string Celular { get; set; }
        public string EmailPrincipal { get; set; }
        public string EmailSecundario { get; set; }
        public List<Arquivo> lstArquivos { get; set; }
        public string Observacao { get; set; }

        public DadosPessoais()
        {
            lstArquivos = new List<Arquivo>();
        }
    }
}
