/*
 * Lists the content ids to copy and the target discipline/teacher/class combinations.
 */
using BriviNia.Core.Models;
using System.Collections.Generic;

namespace BriviNia.Core
{
    public class ReqCopiaConteudoTurma
    {
        public string Token { get; set; }
        public List<string> IdsConteudos { get; set; }
        /// <summary>
        /// The Obsolete attribute makes each use of IdsTurmas raise a compiler warning that points
        /// to DisciplinasProfessorTurmas.
        /// </summary>
        [System.Obsolete("Usar a propriedade DisciplinasProfessorTurmas")]
        public List<string> IdsTurmas { get; set; }
        public List<DisciplinaProfessorTurma> DisciplinasProfessorTurmas { get; set; }
    }
}
