/*
 * Flat student-registration payload keyed by IdOrganizacao instead of a Token. It holds identity,
 * document, address, contact, passport and enrollment fields, and the type makes no validation.
 */
using System;

namespace BriviNia.Core
{
    public class ReqCadstraAlunoEAD
    {
        public string IdOrganizacao { get; set; }
        public string CPF { get; set; }
        public string RGNumero { get; set; }
        public string RGOrgaoEmissor { get; set; }
        public string RGUFOrgaoEmissor { get; set; }
        /// <summary>
        /// None of the DateTime fields here is nullable. An unused one, such as a passport date for
        /// a student without a passport, holds DateTime.MinValue.
        /// </summary>
        public DateTime RGDataEmissao { get; set; }
        public string RGUf { get; set; }
        public string Nome { get; set; }
        public string NomeSocial { get; set; }
        public string Sexo { get; set; }
        public DateTime DataNascimento { get; set; }
        /// <summary>
        /// Stored as an int, so leading zeros are dropped: the digits 01234567 become 1234567.
        /// Showing the value again needs left-padding back to eight digits.
        /// </summary>
        public int EndCEP { get; set; }
        public string EndLogradouro { get; set; }
        public string EndComplemento { get; set; }
        public string EndQd { get; set; }
        public string EndLt { get; set; }
        public string EndNum { get; set; }
        public string EndBairro { get; set; }
        public string EndCidade { get; set; }
        public string EndUF { get; set; }
        public string EndPais { get; set; }
        public string FoneResidencial { get; set; }
        public string FoneCelular { get; set; }
        public string foneComercial { get; set; }
        public string email { get; set; }
        public string IdAluno { get; set; }
        public string IdPolo { get; set; }
        public string IdTurma { get; set; }
        public string PassaporteNumero { get; set; }
        public DateTime PassaporteDataValidade { get; set; }
        public string PassaportePaisExpedicao { get; set; }
        public string NomePai { get; set; }
        public string NomeMae { get; set; }
        /// <summary>
        /// Defaults to 0 when the caller leaves it unset.
        /// </summary>
        public int DiaPagamentoAntecipado { get; set; }
        public string IdMatricula { get; set; }
        public string IdCorRaca { get; set; }
        public string CodigoEmailContrato { get; set; }
    }
}
