using BriviNia.Core.Models;

namespace BriviNia.Core
{
    /// <summary>
    /// Request to change online-enrolment registration data, including the payment choices for
    /// renewal.
    /// </summary>
    public class ReqAlteraCadastroMatriculaOnline
    {
        public string Token { get; set; }
        public string IdAluno { get; set; }
        public string IdMatricula { get; set; }
        public CadastroMatriculaOnline Cadastro { get; set; }
        public EnumeradoresApi.Operacao Operacao { get; set; }

        /// <summary>
        /// Passar Boleto, Cartão ou depósito
        /// </summary>
        public string FormaPagamentoRenovacaoMatricula { get; set; }

        /// <summary>
        /// Passar a data de vencimento escolhida pelo aluno para o primeiro título.
        /// </summary>
        public System.DateTime DataVencimentoPagamentoRenovacaoMatricula { get; set; }

        /// <summary>
        /// Passar a quantidade de parcelas para o financeiro.
        /// </summary>
        public int QtdParcelasPagamentoRenovacaoMatricula { get; set; }
    }
}
