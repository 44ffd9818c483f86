/*
 * Payment confirmation keyed by IdMatricula. ValorPago is an int here, so it holds whole numbers
 * only.
 */
using System;

namespace BriviNia.Core
{
    public class ReqEC_ConfirmaPagamentoMatricula
    {
        public string Token { get; set; }
        public string IdMatricula { get; set; }
        public int ValorPago { get; set; }
        public DateTime DataPagamento { get; set; }
    }
}
