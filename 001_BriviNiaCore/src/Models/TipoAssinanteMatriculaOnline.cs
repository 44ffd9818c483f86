/*
 * Values are explicit and do not follow declaration order: CONTRATADA is 3, between RESPONSAVEL_2
 * and TESTEMUNHA_1.
 */
namespace BriviNia.Core.Models
{
    public enum TipoAssinanteMatriculaOnline
    {
        NENHUM = 0,
        CONTRATADA = 3,
        RESPONSAVEL = 1,
        RESPONSAVEL_2 = 2,
        TESTEMUNHA_1 = 4,
        TESTEMUNHA_2 = 5,
    }
}
