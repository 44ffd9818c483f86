/*
 * Describes a logged event and its name-value details, with static helpers giving the fixed text
 * used for their fields. An EventosGerais records its origin, which system and page raised it,
 * when, what happened and by which user. Each DetalhesEventosGerais points back to its event
 * through IDEventoGeral. The helper classes return constant strings for system, page, event and
 * detail names. DetalheEventosGeraisHelper builds signature labels from the contract-party enum
 * names.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    public class EventosGerais
    {
        public string IDEvento { get; set; }

        public string IDOrigem { get; set; }
        public string TabelaOrigem { get; set; }
        public string SistemaDisparou { get; set; }
        public string PaginaDisparou { get; set; }
        public DateTime DataHora { get; set; } // Data que aconteceu o evento
        public string Evento { get; set; }
        public int Versao { get; set; }
        public string IDUsuario { get; set; }

        public List<DetalhesEventosGerais> Detalhes { get; set; }

        /// <summary>
        /// Starts Detalhes empty so details can be appended right after construction.
        /// </summary>
        public EventosGerais()
        {
            Detalhes = new List<DetalhesEventosGerais>();
        }
    }

    public class DetalhesEventosGerais
    {
        public string IDDetalhe { get; set; }

        /// <summary>
        /// Links this detail to its parent event by id; nothing here checks that the event exists.
        /// </summary>
        public string IDEventoGeral { get; set; }

        public string NomeDetalhe { get; set; }

        public string Detalhe { get; set; }

        public DateTime DataHora { get; set; } // Data que aconteceu o evento

        public int Versao { get; set; }
    }

    /// <summary>
    /// Getter-only properties return literal strings, so every read yields the same text. Values
    /// with spaces and accents must be matched exactly by any code comparing them.
    /// </summary>
    public static class SistemaDisparouEventosGeraisHelper
    {
        public static string PoliticaPrivacidade { get { return "Politica de Privacidade"; } }
        public static string RenovacaoMatriculaRegular { get { return "Renovação de Matrícula"; } }
    }

    public static class PaginaDisparouEventosGeraisHelper
    {
        public static string PoliticaPrivacidadePadrao { get { return "PoliticaPrivacidadePadrao"; } }
        public static string PoliticaPrivacidadePortalApp { get { return "PoliticaPrivacidadePortalApp"; } }
        public static string CodigoRenovacaoMatriculaRegular { get { return "Confirmação do código da renovação de matrícula"; } }
        public static string CadastroRenovacaoMatriculaRegular { get { return "Página Cadastro"; } }
        public static string BoletoRenovacaoMatriculaRegular { get { return "Página Boleto"; } }
        public static string ContratoRenovacaoMatriculaRegular { get { return "Página Contrato"; } }
    }

    public static class EventosEventosGeraisHelper
    {
        public static string AceitarPoliticaPrivacidade { get { return "Aceitar Politica Privacidade"; } }
    }

    /// <summary>
    /// Property names are code-friendly keys while the values are display text, for example
    /// TimeZone yields "Time Zone".
    /// </summary>
    public static class NomeDetalheEventosGeraisHelper
    {
        public static string NomeBrowser { get { return "Nome Browser"; } }
        public static string VersaoBrowser { get { return "Versão Browser"; } }
        public static string UserAgentBrowser { get { return "User Agent Browser"; } }
        public static string IP { get { return "IP"; } }
        public static string Pais { get { return "Pais"; } }
        public static string Estado { get { return "Estado"; } }
        public static string Cidade { get { return "Cidade"; } }
        public static string CEP { get { return "CEP"; } }
        public static string TimeZone { get { return "Time Zone"; } }
        public static string Latitude { get { return "Latitude"; } }
        public static string Longitude { get { return "Longitude"; } }
        public static string AssinaturaRenovacaoMatriculaRegular { get { return "Assinatura Contratual"; } }
    }

    public static class DetalheEventosGeraisHelper
    {
        /// <summary>
        /// Each label is "Assinatura " plus the enum member's name, so renaming a
        /// TiposContratantesAssinaturas member changes the text. For example, CONTRATANTE_1 gives
        /// "Assinatura CONTRATANTE_1".
        /// </summary>
        public static string AssinaturaContratada { get { return "Assinatura " + EnumeradoresApi.TiposContratantesAssinaturas.CONTRATADA.ToString(); } }
        public static string AssinaturaContratante1 { get { return "Assinatura " + EnumeradoresApi.TiposContratantesAssinaturas.CONTRATANTE_1.ToString(); } }
        public static string AssinaturaContratante2 { get { return "Assinatura " + EnumeradoresApi.TiposContratantesAssinaturas.CONTRATANTE_2.ToString(); } }
        public static string AssinaturaTestemunha1 { get { return "Assinatura " + EnumeradoresApi.TiposContratantesAssinaturas.TESTEMUNHA_1.ToString(); } }
        public static string AssinaturaTestemunha2 { get { return "Assinatura " + EnumeradoresApi.TiposContratantesAssinaturas.TESTEMUNHA_2.ToString(); } }
    }
}
