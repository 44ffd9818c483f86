/*
 * Models one installment or bill and derives its display state from the payment flag, due dates
 * and today's date. The status image, situation text and colour properties return a neutral value
 * when consideraPagamentos is false. Otherwise they check paid first and then whether the due date
 * is before today. ValorAtual and VencimentoAtual pick the amount and date to show: the paid
 * value, the early-payment value while the first early date has not passed, or the normal value
 * plus interest and fine once overdue.
 */
using System;

namespace BriviNia.Core.Models
{
    //Classe que representa o financeiro/parcela/boleto
    public class Financeiro
    {
        public string Id { get; set; }
        public string Descricao { get; set; }
        public DateTime DataVencimento { get; set; }
        public DateTime DataAntecipado { get; set; }
        public DateTime DataAntecipado2 { get; set; }
        public DateTime DataAntecipado3 { get; set; }
        public DateTime DataPagamento { get; set; }
        public decimal Valor { get; set; }
        public decimal ValorAntecipado { get; set; }
        public decimal ValorAntecipado2 { get; set; }
        public decimal ValorAntecipado3 { get; set; }
        public decimal Multa { get; set; }
        public decimal Juros { get; set; }
        public decimal Acrescimos { get; set; }
        public decimal Desconto { get; set; }
        public decimal ValorPago { get; set; }
        public bool Pago { get; set; }
        public DateTime Competencia { get; set; }
        public string IdBoleto { get; set; }
        public string LinhaDigitavelBoleto { get; set; }
        /// <summary>
        /// Computed on each read from DateTime.Now, so the same object can report different values
        /// on different days.
        /// </summary>
        public string StatusBoleto
        {
            get
            {
                return ObterStatusBoleto(Pago, DataVencimento);
            }
        }
        public string SituacaoBoleto
        {
            get
            {
                return ObterSituacaoBoleto(Pago, DataVencimento);
            }
        }
        public string SituacaoCorBoleto
        {
            get
            {
                return ObterCorStatusBoleto(Pago, DataVencimento);
            }
        }

        public decimal ValorAtual
        {
            get
            {
                return ObterValorAtual(Pago, Valor, ValorAntecipado, DataAntecipado);
            }
        }

        public DateTime VencimentoAtual
        {
            get
            {
                return ObterDataAtual(Pago, DataAntecipado, DataVencimento);
            }
        }
        /// <summary>
        /// Set true by the constructor; when false, status, situation and colour ignore payment and
        /// due date.
        /// </summary>
        public bool consideraPagamentos { get; set; }

        public Aluno Aluno { get; set; }
        public bool MostraDesconto { get; set; }

        public bool MostraBoleto
        {
            get { return MostrarBoleto(IdBoleto); }
        }
        public String NomePeriodoLetivoMovimento { get; set; }
        public Guid IDPeriodoLetivoMovimento { get; set; }

        /// <summary>
        /// Shows the boleto only when an id exists and the bill is unpaid; an empty but non-null id
        /// still counts as present.
        /// </summary>
        private bool MostrarBoleto(string idBoleto)
        {
            if (idBoleto == null || Pago)
            {
                return false;
            }
            return true;
        }

        public Financeiro()
        {
            consideraPagamentos = true;
        }

        /// <summary>
        /// Returns "" when payments are ignored, "Pago!" when paid, and "Atrasado!" when unpaid and
        /// due before today; otherwise it returns "". The body reads the properties Pago and
        /// DataVencimento.
        /// </summary>
        private string ObterSituacaoBoleto(bool pago, DateTime dataVencimento)
        {
            if (!consideraPagamentos)
            {
                return "";
            }
            if (Pago)
            {
                return "Pago!";
            }
            if (!Pago)
            {
                // Compares dates only, so a bill due today is not yet late.
                if (DataVencimento.Date < DateTime.Now.Date)
                {
                    return "Atrasado!";
                }

            }
            return "";
        }
        /// <summary>
        /// Paid and ignored-payment cases share boleto_pago.png, overdue gives boleto_naopago.png,
        /// and anything else gives boleto_pendente.png.
        /// </summary>
        private string ObterStatusBoleto(bool Pago, DateTime DataVencimento)
        {
            if (!consideraPagamentos)
            {
                return "boleto_pago.png";
            }
            if (Pago)
            {
                return "boleto_pago.png";
            }
            if (!Pago)
            {
                if (DataVencimento.Date < DateTime.Now.Date)
                {
                    return "boleto_naopago.png";
                }

            }
            return "boleto_pendente.png";
        }

        /// <summary>
        /// Black when payments are ignored, Green when paid, Red when overdue, and Blue when
        /// pending.
        /// </summary>
        private string ObterCorStatusBoleto(bool Pago, DateTime DataVencimento)
        {
            if (!consideraPagamentos)
            {
                return "Black";
            }
            if (Pago)
            {
                return "Green";
            }
            if (!Pago)
            {
                if (DataVencimento.Date < DateTime.Now.Date)
                {
                    return "Red";
                }

            }
            return "Blue";
        }

        /// <summary>
        /// Example with today the 10th and the bill unpaid: DataAntecipado on the 12th gives
        /// ValorAntecipado. DataAntecipado on the 5th with DataVencimento on the 15th gives
        /// ValorNormal. If both dates are past, the amount is ValorNormal + Juros + Multa, such as
        /// 100 + 2 + 1 = 103. An unset DataAntecipado holds the DateTime default, which is past, so
        /// the early branch is skipped. Only the first early date and value are used.
        /// </summary>
        private decimal ObterValorAtual(bool Pago, decimal ValorNormal, decimal ValorAntecipado, DateTime DataAntecipado)
        {
            decimal valor = ValorNormal;

            // A paid bill shows what was actually paid, not a computed amount.
            if (Pago)
            {
                valor = ValorPago;
            }
            else if (DataAntecipado.Date >= DateTime.Now.Date)
            {
                valor = ValorAntecipado;

            }
            else if (DataVencimento.Date >= DateTime.Now.Date)
            {
                valor = ValorNormal;
            }
            else
            {
                valor = ValorNormal + Juros + Multa;
            }
            return valor;
        }

        /// <summary>
        /// Returns DataAntecipado while the bill is unpaid and that date is today or later;
        /// otherwise DataVencimento, including for paid bills.
        /// </summary>
        private DateTime ObterDataAtual(bool Pago, DateTime DataAntecipado, DateTime DataVencimento)
        {
            DateTime dataVencimento = DataVencimento;

            if (Pago)
            {
                dataVencimento = DataVencimento;
            }
            else if (DataAntecipado.Date >= DateTime.Now.Date)
            {
                dataVencimento = DataAntecipado;
            }
            return dataVencimento;
        }
    }
}
