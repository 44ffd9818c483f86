/*
 * Pairs a student id and a Token with the DadosPessoais object to store.
 */
using BriviNia.Core.Models;

namespace BriviNia.Core
{
    public class ReqAlteraDadosPessoais
    {
        public string Token { get; set; }
        public string IdAluno { get; set; }
        public DadosPessoais DadosPessoais { get; set; }
    }
}
