/*
 * Groups enums as nested types of one class, so code refers to them as
 * EnumeradoresGerais.TipoPessoa and the like; no member has an explicit value, so each is numbered
 * by position from zero.
 */
namespace BriviNia.Core.EnumHelpers
{
    public class EnumeradoresGerais
    {
        public enum GedContainers
        {
            CONTRATOS,
            TORTEREL_DOCUMENTOS
        }
        public enum TipoAlteracao
        {
            INSERT,
            UPDATE,
            DELETE,
            NOTHING
        }

        public enum TipoPessoa
        {
            Aluno,
            Responsavel,
            Funcionario,
            Fornecedor,
            Prospect,
            Outro
        }

        public enum TipoUsuario
        {
            TORTEREL,
            WEB,
            SISTEMA,
            API_EXTERNA,
            SUPORTE,
            NENHUM,
            PRISMA
        }
    }
}
