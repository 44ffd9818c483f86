
/*
 * Describes one polo with its id, name, address, complement, phone, email, notes and a Moeda. No
 * logic; every field starts null.
 */
namespace BriviNia.Core.Models
{
    public class PoloEAD
    {
        public string IDPolo { get; set; } = default!;
        public string Nome { get; set; } = default!;
        public string Endereco { get; set; } = default!;
        public Moeda Moeda { get; set; } = default!;
        public string Complemento { get; set; } = default!;
        public string Telefone{ get; set; } = default!;
        public string Email { get; set; } = default!;
        public string Observacoes { get; set; } = default!;
        public PoloEAD()
        {
        }
    }
}
