/*
 * Holds an id, text content and an attached file, created empty by default.
 */
namespace BriviNia.Core.Models
{
    public class FichaAproveitamento
    {
        public string Id { get; set; }
        public string Conteudo { get; set; }
        public Arquivo Arquivo { get; set; } = new Arquivo();
    }
}
