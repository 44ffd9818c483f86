using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models.PJBank
{
    /// <summary>
    /// Requisições enviadas pelo PJBank no webhook
    /// </summary>
    public class Requisicoes
    {
        /// <summary>
        /// Classe para receber as requisições do webhook para atualização de baixa dos boletos
        /// https://kbpjbank.stoplight.io/docs/api-bancaria/f09bbe797c640-atualizacao-de-baixa
        /// </summary>
        public class ReqAtualizacaoWebhook
        {
            //Seção padrão de toda a requisição:
            public string operacao { get; set; } = "";
            /// <summary>
            /// Every webhook field is a string that defaults to "" and not null, so fields the
            /// sender omits read as empty.
            /// </summary>
            public string tipo { get; set; } = "";
            /// <summary>
            /// Amounts arrive as text. They need parsing with a known number format before any
            /// arithmetic.
            /// </summary>
            public string valor { get; set; } = "";
            public string nosso_numero { get; set; } = "";
            public string id_unico { get; set; } = "";
            /// <summary>
            /// Echoes the pedido_numero sent at emission, which lets a webhook be matched to the
            /// local charge.
            /// </summary>
            public string pedido_numero { get; set; } = "";
            //banco exclusivo do Itau
            public string banco_numero { get; set; } = "";
            //banco exclusivo do Santander
            public string token_facilitador { get; set; } = "";
            //Em alguns bancos pode ocorrer mudanças de vencimento. Sendo assim, é importante sempre atualizar as datas dos boletos.
            public string data_vencimento { get; set; } = "";
            //Seção de identificação da credencial da sua conta no nosso sistema:
            public string credencial { get; set; } = "";
            /// <summary>
            /// Credential and key identify the account the notification refers to.
            /// </summary>
            public string chave { get; set; } = "";

            //Seção caso o boleto seja rejeitado e por quê.É válido observar que em ambos os bancos o código de operação pode ter diferentes valores, aqui exemplificamos ambos os cenários, porém em ambos sempre trará os dois campos com alguns valores, podendo eles variar de acordo com cada banco.
            public string registro_sistema_bancario { get; set; } = "";
            /// <summary>
            /// Filled when the slip was rejected. Its values vary by bank.
            /// </summary>
            public string registro_rejeicao_motivo { get; set; } = "";

            //Seção de baixa por pagamento referente a nosso número, neste exemplo representado pela operação r000
            public string nosso_numero_original { get; set; } = "";
            public string id_unico_original { get; set; } = "";
            /// <summary>
            /// valor_liquido is what is left of valor_pago after valor_tarifa.
            /// </summary>
            public string valor_pago { get; set; } = "";
            public string valor_liquido { get; set; } = "";
            public string valor_tarifa { get; set; } = "";
            //A data de pagamento é a data que o cliente pagou o boleto no banco.
            public string data_pagamento { get; set; } = "";
            //A data de crédito é a data do dia de quando o valor caiu na conta, podendo ser diferente da data de pagamento em caso de boletos com mais de 1 dia que o cliente efetuou o pagamento, pois só é creditado no dia útil seguinte.
            public string data_credito { get; set; } = "";
            //Alerta de tentativa de pagamento de um boleto já pago anteriormente.
            public string pagamento_duplicado { get; set; } = "";
        }

        /// <summary>
        /// Classe de requisição para criação de credenciamento direto com PJBank, não recomendado usar, porque caso necessite, pedir para a PJBank
        /// criar seu próprio credenciamento.
        /// Deprecated ou obsoleto, sempre usar as credenciais do pjbank
        /// </summary>
        public class ReqCredenciamentosPJBank
        {
            /// <summary>
            /// Credentialing request. Every field is a string defaulting to "", including
            /// numeric-looking ones such as the bank, agency and revenue fields.
            /// </summary>
            public string nome_empresa { get; set; } = "";
            public string nome_fantasia { get; set; } = "";
            public string conta_repasse { get; set; } = "";
            public string agencia_repasse { get; set; } = "";
            public string banco_repasse { get; set; } = "";
            public string tipo_conta_repasse { get; set; } = "";
            public string cnpj { get; set; } = "";
            public string ddd { get; set; } = "";
            public string telefone { get; set; } = "";
            public string email { get; set; } = "";
            public string endereco { get; set; } = "";
            public string bairro { get; set; } = "";
            public string cidade { get; set; } = "";
            public string estado { get; set; } = "";
            public string cep { get; set; } = "";
            public string agencia { get; set; } = "";
            public string ticket_medio { get; set; } = "";
            public string faturamento_mensal { get; set; } = "";
            public string site { get; set; } = "";
        }

        /// <summary>
        /// Classe que representa o request para emissão de boletos em lote.
        /// </summary>
        public class ReqEmiteBoletoPixSplitPJBank
        {
            /// <summary>
            /// Data de Vencimento referente ao Boleto.
            /// </summary>
            public string vencimento { get; set; }

            /// <summary>
            /// Valor do Boleto.
            /// </summary>
            public decimal valor { get; set; }

            /// <summary>
            /// Juros que deverão ser cobrados após a data de vencimento.
            /// </summary>
            public decimal juros { get; set; }

            /// <summary>
            /// Enum – Este campo define o tipo do campo juros. 0 = %, 1 = Valor fixo
            /// </summary>
            public int juros_fixo { get; set; }

            /// <summary>
            /// Valor da multa referente ao Boleto.
            /// </summary>
            public decimal multa { get; set; }

            /// <summary>
            /// Enum – Este campo define o tipo do campo multa. 0 = %, 1 = Valor fixo
            /// </summary>
            public int multa_fixo { get; set; }

            /// <summary>
            /// Valor referente ao desconto do Boleto.
            /// </summary>
            public decimal desconto { get; set; }

            /// <summary>
            /// Número de dias antes do vencimento que o desconto pode ser aplicado.
            /// </summary>
            public int diasdesconto1 { get; set; }

            /// <summary>
            /// Valor do desconto 2 referente ao Boleto.
            /// </summary>
            public decimal desconto2 { get; set; }

            /// <summary>
            /// Número de dias antes do vencimento que o desconto 2 pode ser aplicado.
            /// </summary>
            public int diasdesconto2 { get; set; }

            /// <summary>
            /// Valor do desconto 3 referente ao Boleto.
            /// </summary>
            public decimal desconto3 { get; set; }

            /// <summary>
            /// Número de dias antes do vencimento que o desconto 3 pode ser aplicado.
            /// </summary>
            public int diasdesconto3 { get; set; }

            /// <summary>
            /// Parâmetro para personalizar o campo "Após o vencimento, cobrar" do boleto emitido por nossa API. Atualmente, caso a consulta do boleto seja realizada dentro de 30 dias do vencimento, nossa API atualiza os dados de juros diários e o texto de multa automaticamente no recibo do sacado. Se enviado 1, caso contrário, apenas envie este campo se você necessitar que esta atualização nos campos seja mantida independente do dia consultado.
            /// </summary>
            public int nunca_atualizar_boleto { get; set; }

            /// <summary>
            /// Nome do cliente do boleto.
            /// </summary>
            public string nome_cliente { get; set; }

            /// <summary>
            /// Email da pessoa do boleto.
            /// </summary>
            public string email_cliente { get; set; }

            /// <summary>
            /// Telefone do Cliente do Boleto.
            /// </summary>
            public string telefone_cliente { get; set; }

            /// <summary>
            /// CPF ou CNPJ do cliente do boleto.
            /// </summary>
            public string cpf_cliente { get; set; }

            /// <summary>
            /// Endereço do cliente do boleto.
            /// </summary>
            public string endereco_cliente { get; set; }

            /// <summary>
            /// Número de endereço do cliente do boleto.
            /// </summary>
            public string numero_cliente { get; set; }

            /// <summary>
            /// Complemento do cliente do boleto.
            /// </summary>
            public string complemento_cliente { get; set; }

            /// <summary>
            /// Bairro do cliente do boleto.
            /// </summary>
            public string bairro_cliente { get; set; }

            /// <summary>
            /// Cidade do cliente do boleto.
            /// </summary>
            public string cidade_cliente { get; set; }

            /// <summary>
            /// Estado do cliente do boleto.
            /// </summary>
            public string estado_cliente { get; set; }

            /// <summary>
            /// CEP do cliente do boleto.
            /// </summary>
            public string cep_cliente { get; set; }

            /// <summary>
            /// URL do logo do boleto de cobrança. Se omitido, o logo da conta será utilizado. O tamanho recomendado para a imagem é 90 x 240 pixels.
            /// </summary>
            public string logo_url { get; set; }

            /// <summary>
            /// Descrição do boleto.
            /// </summary>
            public string texto { get; set; }

            /// <summary>
            /// Descrição longa do boleto.
            /// </summary>
            public string instrucoes { get; set; }

            /// <summary>
            /// Instrução adicional a aparecer na página de confirmação de geração do boleto, mensagem de confirmação do pedido e e-mail de geração do boleto.
            /// </summary>
            public string instrucao_adicional { get; set; }

            /// <summary>
            /// Agrupador de pedidos que podem serem enviados para a mesma URL, para que possam ser diferenciados. Coluna GRUPO na listagem no painel da PJBank.
            /// </summary>
            public string grupo { get; set; }

            /// <summary>
            /// URL que será chamada para informar alterações na situação da cobrança, como baixa por exemplo.
            /// </summary>
            public string webhook { get; set; }

            /// <summary>
            /// Número do pedido. É utilizado para devolver um campo em seu lugar nos retornos do webhook e para consegui-lo consultar com um script, caso não envie uma URL de retorno..
            /// </summary>
            public string pedido_numero { get; set; }

            /// <summary>
            /// 
            ///  Valores			Itaú 														    Santander 											Sistema
            ///																						
            ///AP             Apólice de SG ou de SL												Apólice de Seguro									Apólice de Seguro
            ///BOL         	Boleto ( nosso uso)													Não não incluso											Boleto (nosso uso)
            ///CAPA           Cartão de Apresentação                                              	Não não incluso											Cartão de Apresentação
            ///CC           	Cartão de Crédito ( ). Próprio do banco							    Não não incluso*											Cartão de Crédito*
            ///CCR          	Cartão de Crédito Rural ( ). Não utilizado pelo Banco Itaú.			Não não incluso*											Cartão de Crédito Rural
            ///CDC        	    Carta de Crédito .Doc/C*											Não não incluso											Carta de Crédito FAT/C*
            ///CH            	Cheque (uso com cheque Visanet ou cheque administrado)				Cheque (uso com cheque Visanet ou cheque administrado)  CH*
            ///CPS           Compror																Compror													CPS*
            ///CT              Contrato																Contrato												CT
            ///CS              Crédito direto ao consumidor o CDC															Não incluso-											CS*
            ///DD              Demais duplicatas.																Duplicata de Contrato/Aluguel							Demais duplicatas (???)
            ///DEB            Débito em Conta*																Não incluso												Sem Equivalente (??)*
            ///DM             	Duplicata de Mercantil.															Duplicata Mercantil					DM
            ///DMI            	Duplicata de Mercantil por Indicação.											Não não incluso											DMI
            ///DP             	Depósito (Uso Interno do Banco)													Não não incluso											Depósito Barterização
            ///DS             	Duplicata de Serviço.															Duplicata de Serviço									DS
            ///EC            	Encargos Condominiais .															Encargos Condominiais									Encargos Condominiais*
            ///EQA             Equalização																	Não não incluso											Equalização Fazendária*
            ///EQC             Equalização Capital																Não não incluso											Equalização Capital*
            ///FAT             Fatura                  														Fatura													FAT
            ///FAT/CCB         Fatura/Cédula de Crédito Bancário												Não não incluso											Fatura/Cédula de Crédito Bancário
            ///FAT/ED         	Fatura/Encargos de Depreciação													Fatura /Encargos de Depreciação							Fatura/Encargos de Depreciação
            ///FAT/LC          Fatura/Letra de Câmbio															Não não incluso											Fatura/Letra de Câmbio
            ///FAT/NCE        	Fatura/Nota de Crédito à Exportação												Não não incluso											Fatura/Nota de                               Credito à Exportação
            ///FAT/NCI        	Fatura/Nota de Crédito Industrial												Não não incluso											Fatura/Nota de Crédito Industrial
            ///FAT/NCP        	Fatura/Nota de Crédito à Produção												Não não incluso											Fatura/Nota de Crédito Produção
            ///FAT/NCR         Fatura/Nota de Crédito Rural													Não não incluso											Fatura/Nota de Crédito Rural
            ///FAT/NP          Fatura/Nota Promissória															Não não incluso											Fatura/Nota Promissória
            ///FAT/NPR         Fatura/Nota Promissória Rural													Não não incluso											Fatura/Nota Promissória Rural
            ///FAT/TFS        	Fatura/Triplicata de Dívida Fiscal												Não não incluso											Fatura/Triplicata de                         Dívida Fiscal
            ///FAT/TS          Fatura/Triplicata de Serviço													Não não incluso											Fatura/Triplicata de Serviço
            ///FS              Fatura Saúde																	Não não incluso											Fatura Saúde
            ///H               Hipoteca de 1o grau																Hipoteca de 1o grau										Hipoteca de 1o grau
            ///HH              Hipoteca de 2o grau																Hipoteca de 2o grau										Hipoteca de 2o grau
            ///LC              Letra de Câmbio																	Letra de Câmbio											Letra de Câmbio
            ///ME              Mensalidade/Prestação															Mensalidade Escolar/Prestação Mensal					Mensalidade Escolar/Prestação Mensal
            ///MI              Mercantil Industrial															Não não incluso											Mercantil Indústria
            ///MR              Mercantil Rural																	Não não incluso											Mercantil Rural
            ///ND              Nota de Débito																	Não não incluso											Nota de Débito
            ///NCC          	Nota de Crédito a Exportação (c/ co-Brasileiro)									Não não incluso											Nota de Credito a Exportação (com Coobrigação Brasileiro)
            ///NCE      	    Nota de Crédito a Exportação													Não não incluso											Nota de Credito à Exportação
            ///NCP             Nota de Crédito Produção														Não não incluso											Nota de Crédito Produção
            ///NCR             Nota de Crédito Rural															Não não incluso											Nota de Crédito Rural
            ///NP              Nota Promissória																Não não incluso											Nota Promissória
            ///NPR             Nota Promissória Rural															Nota Promissória										Nota Promissória Rura								l
            ///NS              Nota de Seguro. Obs: somente para CNPJ que não seja de Seguradora				Nota de Seguro											Apólice de Seguro
            ///NF              Nota Fiscal																		Não não incluso											Nota Fiscal
            ///PC              Parcela de Consórcio															Não não incluso											Sem Equivalente
            ///PRA             Prestação Anual															Não não incluso											Prestação anual (???)
            ///PRM             Prestação Mensal																Não não incluso											Sem Equivalente
            ///RA              Recibo de Aluguel																Recibo de Aluguel									Recibo de Aluguel
            ///RC              Recibo																			Não não incluso											Recibo
            ///REC             Rescisão de Acordo Comercial													Não não incluso											Rescisão de Acordo Comercial
            ///RI              Rural Inclinação do Trigo														Não não incluso											Nota de Crédito Rural para Inclinação do Trigo
            ///RRE             Recibo de Repasse de Energia													Não não incluso											Recibo de Repasse de Energia
            ///ST              Seguro (escolha apenas esta opção se desejar enviar um código secreto)			Seguro de Título										Seguro (escolha apenas esta opção se desejar enviar um código secreto)
            ///TS              Triplicata de Serviço															Não não incluso											Triplicata de Serviço
            ///W01             Duplicata de Serviço															Não não incluso											Informação Não Disponível
            ///W02             Nota de Débito																	Não não incluso											Informação Não Disponível
            ///W03             Mensalidade Escolar															Não não incluso											Informação Não Disponível
            ///W04             Débito automático de Mensalidade Escolar										Não não incluso											Informação Não Disponível
            ///W05             Fatura																			Não não incluso											Informação Não Disponível
            ///W06             Fatura de Serviço																Não não incluso											Informação Não Disponível
            ///ON              Assinatura em listas de nomes													Não não incluso											Informação Não Disponível
            ///OU              Outros																			Não não incluso											Outros
            /// 
            /// 
            /// 
            /// </summary>
            public object especie_documento { get; set; }

            /// <summary>
            /// Código PIX para embutir no boleto.
            /// </summary>
            public string pix { get; set; }

            /// <summary>
            /// 0 não / 1 sim - Se o parâmetro for passado como 1 ou '1' a credencial habilita o Zoom ao Boleto.
            /// </summary>
            public int exibir_zoom_boleto { get; set; }

            /// <summary>
            /// Id do Split (id passado para buscar as informações)
            /// </summary>
            public List<Split> split { get; set; }
        }
        /// <summary>
        /// Classe que representa o request para emissão de mais de um boleto de uma única vez.
        /// </summary>
        public class ReqEmiteBoletoPixLotePJBank
        {
            /// <summary>
            /// Lista de boletos representados pela Classe ReqEmiteBoletoPixSplitPJBank, ela fica num objeto chamado cobrancas dentro do pacote que será enviado ao BD.
            /// </summary>
            public List<ReqEmiteBoletoPixSplitPJBank> cobrancas { get; set; } = new List<ReqEmiteBoletoPixSplitPJBank>();
        }
    }
}
