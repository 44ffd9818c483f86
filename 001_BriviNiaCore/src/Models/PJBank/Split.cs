namespace BriviNia.Core.Models.PJBank
{
    /// <summary>
    /// Classe que representa os Splits enviados via Boletos.
    /// </summary>
    public class Split
    {
        /// <summary>
        /// Nome do favorecido do boleto. Para remuneração do Parceiro que faz a indicação.
        /// </summary>
        public string nome { get; set; }

        /// <summary>
        /// CNPJ do Favorecido do boleto. Para remuneração do Parceiro que faz a indicação.
        /// </summary>
        public string cnpj { get; set; }

        /// <summary>
        /// Banco de repasse. Para remuneração do Parceiro que faz a indicação.
        /// </summary>
        public int banco_repasse { get; set; }

        /// <summary>
        /// Agência para repasse dos valores. Para remuneração do Parceiro que faz a indicação.
        /// </summary>
        public string agencia_repasse { get; set; }

        /// <summary>
        /// Conta para repasse dos valores. Para remuneração do Parceiro que faz a indicação.
        /// </summary>
        public string conta_repasse { get; set; }

        /// <summary>
        /// Tipo de conta para repasse dos valores.Para remuneração do Parceiro que faz a indicação.
        /// </summary>
        public Enumeradores.TiposContas tipo_conta_repasse { get; set; }

        /// <summary>
        /// Valor fixo a ser pago ao favorecido do Split. Para remuneração do Parceiro que faz a indicação.
        /// </summary>
        public decimal valor_fixo { get; set; }

        /// <summary>
        /// Valor variável em porcentagem a ser pago ao favorecido do Split. Para remuneração do Parceiro que faz a indicação.
        /// </summary>
        public decimal valor_porcentagem { get; set; }

        /// <summary>
        /// Porcentagem do encargos/juros da taxa do boleto (máx: 10%).
        /// </summary>
        public decimal porcentagem_encargos { get; set; }

        /// <summary>
        /// Porcentagem da multa do boleto (sem percentual, o restante do valor final será repassado para a conta do credenciado).
        /// </summary>
        public decimal porcentagem_multa { get; set; }

        /// <summary>
        /// Porcentagem do Juros do boleto (sem percentual, o restante do valor final será repassado para a conta do credenciado).
        /// </summary>
        public decimal porcentagem_juros { get; set; }
        /// <summary>
        /// Porcentagem de desconto do boleto.
        /// </summary>
        public decimal porcentagem_desconto { get; set; }
    }
}
