/*
 * Carries the state of an online enrollment or renewal between steps: current situation,
 * organization and period, student and enrollment ids, fee, due date, contract and boleto links,
 * signers, error code and the screen to show. Per-screen titles and messages, screen order
 * numbers, document debts, payment options and contract-signing flags drive what each step shows.
 * CadastroMatriculaOnline groups seven DadosPessoais records, one per role. ReservaMatriculaOnline
 * and ConfirmaPagamentoMatriculaOnline each wrap a MatriculaOnline, and the latter adds a
 * situation string.
 */
using BriviNia.Core.Models;
using System;
using System.Collections.Generic;
using static BriviNia.Core.EnumeradoresApi;

namespace BriviNia.Core.Models
{
    public class MatriculaOnline
    {
        public SituacaoMatriculaOnline SituacaoMatriculaOnline { get; set; }

        public string NomeOrganizacao { get; set; }

        public string IdOrganizacao { get; set; }

        public string IdPeriodoLetivo { get; set; }

        public string NomePeriodoLetivo { get; set; }

        public string IdAluno { get; set; }

        public string IdMatricula { get; set; }

        public string IdFinanceiro { get; set; }

        public decimal ValorMatricula { get; set; }

        public DateTime DataVencimento { get; set; }

        public bool ContratoArmazenadoGED { get; set; }

        public string LinkContrato1 { get; set; }

        public string LinkContrato2 { get; set; }

        public string LinkAssinaturaContratoExterno { get; set; }

        public string TipoCurso { get; set; }

        public string LinkBoleto { get; set; }

        public bool BoletoPago { get; set; }

        public string Mensagem1 { get; set; }

        public string Mensagem2 { get; set; }

        public string IdBoleto { get; set; }

        /// <summary>
        /// Not set by the constructor, so it stays null until assigned, unlike Assinantes, which
        /// starts empty inline.
        /// </summary>
        public List<Boleto> LstBoletosMatricula { get; set; }

        public bool MostraContratoAntesPagamento { get; set; }
        
        public bool TodosContratosAceitos { get; set; }

        public List<Assinante> Assinantes { get; set; } = new List<Assinante>();

        public CodigoErrosApi.ErrosRenovacaoMatricula CodigoErro { get; set; }

        /// <summary>
        /// TelasRenovacaoMatricula and SituacaoMatriculaOnline resolve through the using static
        /// directive on EnumeradoresApi.
        /// </summary>
        public TelasRenovacaoMatricula MostrarTela { get; set; }

        public bool PossuiContratoMaisTermoAditivo { get; set; }

        public string TituloTelaBoleto { get; set; }
        public string TituloTelaContrato { get; set; }
        public string TituloTelaDevedor { get; set; }
        public string TituloTelaConcluido { get; set; }
        public string TituloTelaCadastro { get; set; }
        public string TituloTelaAguardaBoleto { get; set; }
        public string TituloTelaAguardaContrato { get; set; }
        public string MensagemTelaBoleto { get; set; }
        public string MensagemTelaContrato { get; set; }
        public string MensagemTelaDevedor { get; set; }
        public string MensagemTelaConcluido { get; set; }
        public string MensagemTelaCadastro { get; set; }
        public string MensagemTelaAguardaBoleto { get; set; }
        public string MensagemTelaAguardaContrato { get; set; }
        public string EmailResponsavelFinanceiro { get; set; }
        /// <summary>
        /// Plain ints with no range or uniqueness check here; nothing in this class keeps
        /// OrdemAtualMatricula within the other three values.
        /// </summary>
        public int OrdemTelaContrato { get; set; }
        public int OrdemTelaAtualizarCadastro { get; set; }
        public int OrdemTelaBoleto { get; set; }
        public int OrdemAtualMatricula { get; set; }
        public CadastroMatriculaOnline dadosCadastrais { get; set; }
        public bool LiberaEnvioDocumentos { get; set; }
        public List<DebitoDocumento> DebitoDocumentos { get; set; }
        public bool LiberaFormaPagamento { get; set; }
        /// <summary>
        /// Starts empty in the constructor. FormaPagamentoEscolhida is a separate string, and
        /// nothing here checks it against this list.
        /// </summary>
        public List<string> FormasPagamento { get; set; }
        public bool PermiteEscolherVencimento { get; set; }
        public int DiasParaVencimentoBoleto { get; set; }
        public int QtdMaxParcelas { get; set; }
        /// <summary>
        /// Nothing here keeps this flag consistent with Resp1AssinouContrato and
        /// Resp2AssinouContrato.
        /// </summary>
        public bool TodosResponsaveisAssinaContrato { get; set; }
        public bool Resp1AssinouContrato { get; set; }
        public bool Resp2AssinouContrato { get; set; }
        public string FormaPagamentoEscolhida {get;set;}

        /// <summary>
        /// Creates the cadastral group, document-debt list and payment-form list so callers can
        /// fill them directly without null checks.
        /// </summary>
        public MatriculaOnline()
        {
            dadosCadastrais = new CadastroMatriculaOnline();
            DebitoDocumentos = new List<DebitoDocumento>();
            FormasPagamento = new List<string>();
        }
    }

    public class CadastroMatriculaOnline
    {
        public DadosPessoais CadastroRespFina1 { get; set; }
        public DadosPessoais CadastroRespFina2 { get; set; }
        public DadosPessoais CadastroRespAcad { get; set; }
        public DadosPessoais CadastroPai { get; set; }
        public DadosPessoais CadastroMae { get; set; }
        public DadosPessoais CadastroAluno { get; set; }
        public DadosPessoais CadastroUsuario { get; set; }

        /// <summary>
        /// Each role gets its own blank DadosPessoais, so each starts with its phone-mask flags
        /// true and an empty file list.
        /// </summary>
        public CadastroMatriculaOnline()
        {
            CadastroRespFina1 = new DadosPessoais();
            CadastroRespFina2 = new DadosPessoais();
            CadastroRespAcad = new DadosPessoais();
            CadastroPai = new DadosPessoais();
            CadastroMae = new DadosPessoais();
            CadastroAluno = new DadosPessoais();
            CadastroUsuario = new DadosPessoais();
        }
    }

    public class ReservaMatriculaOnline
    {
        public MatriculaOnline MatriculaOnline { get; set; }
    }
    public class ConfirmaPagamentoMatriculaOnline
    {
        public MatriculaOnline MatriculaOnline { get; set; }
        public string SituacaoMatricula { get; set; }
    }
}
