/*
 * Applicant registration payload keyed by IdOrganizacao rather than a Token. It holds personal
 * data plus the chosen course, polo, unit, period and shift.
 */
using System;

namespace BriviNia.Core
{
    public class ReqSalvaAlunoVestibularDalsano
    {
        public string IdOrganizacao { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }
        public string CPF { get; set; }
        public string Celular { get; set; }
        public DateTime DataNascimento { get; set; }
        public string IdCurso { get; set; }
        public string IdPolo { get; set; }
        public string IdUnidade { get; set; }
        public string IdPeriodo { get; set; }
        /// <summary>
        /// CodigoTurno is an int that is 0 unless set, and DataNascimento reads DateTime.MinValue
        /// when left empty.
        /// </summary>
        public int CodigoTurno { get; set; }
        public string NomePai { get; set; }
        public string NomeMae { get; set; }
    }
}
