/*
 * A Pessoa whose constructor sets TipoPessoa to Funcionario and TipoUsuario to PRISMA. Either can
 * be changed after construction.
 */
using BriviNia.Core.EnumHelpers;

namespace BriviNia.Core.Models
{
    public class UsuarioGeral : Pessoa
    {
        public EnumeradoresGerais.TipoUsuario TipoUsuario { get; set; }
        public UsuarioGeral()
        {
            this.TipoPessoa = EnumeradoresGerais.TipoPessoa.Funcionario;
            this.TipoUsuario = EnumeradoresGerais.TipoUsuario.PRISMA;
        }
    }
}
