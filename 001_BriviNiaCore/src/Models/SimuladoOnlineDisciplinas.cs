
/*
 * A Disciplina plus a QtdQuestoes count that starts at 0.
 */
namespace BriviNia.Core.Models
{
    public class SimuladoOnlineDisciplinas : Disciplina
    {
        public int QtdQuestoes { get; set; } = default!;

        public SimuladoOnlineDisciplinas()
        {
        }
    }
}
