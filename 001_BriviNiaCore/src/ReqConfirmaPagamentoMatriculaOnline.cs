/*
 * Payment confirmation for one financial entry. ValorPago is a decimal, so an amount such as
 * 150.75 is kept exactly.
 */
using System;

namespace BriviNia.Core
{
    public class ReqConfirmaPagamentoMatriculaOnline
    {
        public string Token { get; set; }
        public string IdFinanceiro { get; set; }
        public decimal ValorPago { get; set; }
        public DateTime DataPagamento { get; set; }
    }
}
