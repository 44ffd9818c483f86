using BriviNia.Core.EnumHelpers;

namespace BriviNia.Core.Models
{
    /// <summary>
    /// A person in an appointment or a staff user; the role says which.
    /// </summary>
    public class Pessoa
    {
        public string Id { get; set; } = "";
        public string Nome { get; set; } = "";
        public EnumeradoresGerais.TipoPessoa TipoPessoa { get; set; }
    }
}
