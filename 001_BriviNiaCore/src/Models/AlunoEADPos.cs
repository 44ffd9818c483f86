/*
 * Extends Aluno with lists of PoloEAD, TurmasEAD and AlunoPosMatricula, plus organisation,
 * parent-name and payment-day fields. The constructor creates the three lists empty, so they are
 * non-null right after construction.
 */
using BriviNia.Core.EnumHelpers;
using System.Collections.Generic;
using static BriviNia.Core.EnumHelpers.EnumeradoresGerais;

namespace BriviNia.Core.Models
{
    public class AlunoEADPos : Aluno
    {
        public List<PoloEAD> LstPolos { get; set; }
        public List<TurmasEAD> LstTurmas { get; set; }
        public List<AlunoPosMatricula> lstMatriculas { get; set; }
        /// <summary>
        /// Hides the inherited Aluno.IdMatricula. Code that holds this object through an Aluno
        /// reference reads and writes the base property, which is a separate value.
        /// </summary>
        public string IdMatricula { get; set; } = default!;
        public string IdOrganizacao { get; set; } = default!;
        public int CodOrganizacao { get; set; } = default!;
        public string NomePai { get; set; } = default!;
        public virtual string NomeMae { get; set; } = default!;
        public virtual int DiaPagamentoAntecipado { get; set; } = default!;
        public AlunoEADPos()
        {
            this.LstPolos = new List<PoloEAD>();
            this.LstTurmas = new List<TurmasEAD>();
            this.lstMatriculas = new List<AlunoPosMatricula>();
        }
    }
}
