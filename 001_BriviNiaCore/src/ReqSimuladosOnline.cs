/*
 * Holds two request types for online mock tests. ReqBuscaSimuladosOnline filters by id, period and
 * student, while ReqSalvaRespostasSimuladoOnline carries one student's answers.
 */
using System.Collections.Generic;

namespace BriviNia.Core
{
    public class ReqBuscaSimuladosOnline 
    {
        public string Token { get; set; }
        public string Id { get; set; }
        public string IdPeriodo { get; set; }
        public string IdAluno { get; set; }
    }

    public class ReqSalvaRespostasSimuladoOnline
    {
        public string IdSimulado { get; set; }
        public string Token { get; set; }
        public string IdAluno { get; set; }
        public string IdPeriodo { get; set; }
        public List<ReqRespostasSimuladoOnline> Respostas { get; set; }
        /// <summary>
        /// Each entry pairs a question Numero with a single-character answer. Respostas is null
        /// unless assigned.
        /// </summary>
        public class ReqRespostasSimuladoOnline
        {
            public int Numero { get; set; }
            /// <summary>
            /// A char defaults to '\0' when not set.
            /// </summary>
            public char Resposta { get; set; }
        }
    }


}
