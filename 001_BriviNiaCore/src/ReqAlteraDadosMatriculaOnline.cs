/*
 * Pairs a CadastroMatriculaOnline payload with the Token and the IdMatricula it refers to.
 */
using BriviNia.Core.Models;

namespace BriviNia.Core
{
    public class ReqAlteraDadosMatriculaOnline
    {
        public string Token { get; set; }
        public CadastroMatriculaOnline Dados { get; set; }
        public string IdMatricula { get; set; } 
    }
}
