/*
 * Batches attendance for one day. IdPeriodo and DataFalta apply to the whole request, while each
 * ReqAlunosFrequenciaPorDia entry carries its own student, schedule slot and value.
 */
using BriviNia.Core.Models;
using System;
using System.Collections.Generic;

namespace BriviNia.Core
{
    public class ReqLancaFrequenciaPorDia
    {
        public string Token { get; set; }
        public string IdPeriodo { get; set; }
        public DateTime DataFalta { get; set; }
        /// <summary>
        /// Null unless assigned, and this type does not check entries for duplicates.
        /// </summary>
        public List<ReqAlunosFrequenciaPorDia> LstAlunos { get; set; }
    }

    public class ReqAlunosFrequenciaPorDia
    {
        public string IdAluno { get; set; }
        public string IdHorarioTurma { get; set; }
        public string Frequencia { get; set; }
    }

}
