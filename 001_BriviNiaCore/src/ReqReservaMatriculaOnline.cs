/*
 * Wraps a MatriculaOnline object together with the Token.
 */
using BriviNia.Core.Models;

namespace BriviNia.Core
{
    public class ReqReservaMatriculaOnline
    {
        public string Token { get; set; }
        public MatriculaOnline Matricula { get; set; }
    }
}
