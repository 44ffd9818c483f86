namespace BriviNia.Core.Models
{
    //Classe para armazenar as respostas das perguntas
    public class RespostaEnquete
    {
        public string Id { get; set; }
        /// <summary>
        /// Points to the chosen option; textoResposta carries the free text typed with it.
        /// </summary>
        public OpcaoEnquete opcao { get; set; }
        public string textoResposta { get; set; }
    }
}
