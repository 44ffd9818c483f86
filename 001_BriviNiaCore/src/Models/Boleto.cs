/*
 * Carries the fields for one Brazilian bank payment slip (boleto): bank and account data,
 * numbering, the payer (sacado) and their address, issue and due dates, the amount, ten message
 * lines, barcode and typed line, paid flag, and fine and interest settings.
 */
using System;

namespace BriviNia.Core.Models
{
	public class Boleto
	{
		public string Id { get; set; }
		public string Banco { get; set; }
		public string Agencia { get; set; }
		public string DVAgencia { get; set; }
		public string Conta { get; set; }
		public string DVConta { get; set; }
		public string Carteira { get; set; }
		public string Variacao { get; set; }
		public string Convenio { get; set; }
		public string DVConvenio { get; set; }
		public DateTime DataDocumento { get; set; }
		/// <summary>
		/// NossoNumero and its check digit are kept as separate strings; agency, account and
		/// convenio are split the same way.
		/// </summary>
		public string NossoNumero { get; set; }
		public string DVNossoNumero { get; set; }
		public string Documento { get; set; }
		public string Especie { get; set; }
		public string Aceite { get; set; }
		public string Moeda { get; set; }
		public string Sacado { get; set; }
		public string EnderecoSacado { get; set; }
		public string BairroSacado { get; set; }
		public string Cep { get; set; }
		public string Cidade { get; set; }
		public string UF { get; set; }
		public DateTime Vencimento { get; set; }
		public double Valor { get; set; }
		public string Responsavel { get; set; }
		public string CPFResponsavel { get; set; }
		public string Mensagem1 { get; set; }
		public string Mensagem2 { get; set; }
		public string Mensagem3 { get; set; }
		public string Mensagem4 { get; set; }
		public string Mensagem5 { get; set; }
		public string Mensagem6 { get; set; }
		public string Mensagem7 { get; set; }
		public string Mensagem8 { get; set; }
		public string Mensagem9 { get; set; }
		public string Mensagem10 { get; set; }
		public string CodigoBarras { get; set; }
		public string LinhaDigitavel { get; set; }
		public bool Pago { get; set; }
		/// <summary>
		/// Fine and interest are each a percentage with its own start date, held in DataMulta and
		/// DataJuros.
		/// </summary>
		public double PercentualMulta { get; set; }
		public double PercentualJuros { get; set; }
		public DateTime DataMulta { get; set; }
		public DateTime DataJuros { get; set; }
	}
}
