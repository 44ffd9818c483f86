namespace BriviNia.Core.Models
{
    //Classe para armazenar o cabeçalho da enquete
    public class Enquete
    {
        public string Id { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// Stored independently of QtdRespondidas; nothing here keeps the two counts consistent.
        /// </summary>
        public int QtdPerguntas { get; set; }
        public int QtdRespondidas { get; set; }
        public bool EhCPA { get; set; }
    }
}
