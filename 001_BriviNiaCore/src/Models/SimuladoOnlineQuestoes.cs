
/*
 * One numbered question pairing its Gabarito with RespostaAluno and a decimal score; both text
 * fields start null.
 */
namespace BriviNia.Core.Models
{
    public class SimuladoOnlineQuestoes
    {
        public int Numero { get; set; } = default!;
        public string Gabarito { get; set; } = default!;
        public string RespostaAluno { get; set; } = default!;
        public decimal Pontuacao { get; set; } = default!;

        public SimuladoOnlineQuestoes()
        {
        }
    }
}
