namespace BriviNia.Core.Models
{
    //Classe para armazenar as opções da pergunta
    public class OpcaoEnquete
    {
        public int Ordem { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// When temTexto is true the option accepts free text, with tamanhoTexto as its length and
        /// the typed value in texto.
        /// </summary>
        public bool temTexto { get; set; }
        public int tamanhoTexto { get; set; }
        public string texto { get; set; }
    }
}
