/*
 * Supplies fixed sandbox and production API base addresses and a fixed agency number, and builds
 * webhook URLs by appending "/webhookFintechs/" and an organization id to a private base address.
 */
using System;

using BriviNia.Core.Models.Conexao;

namespace BriviNia.Core.Models.Fintechs
{
    /// <summary>
    /// Constantes da Fintechs, a URL inicial da API do PJBank
    /// </summary>
    public static class Constantes
    {
        public static string API_PJ_Sandbox { get; private set; } = "https://sandbox.pjbank.com.br";

        public static string API_PJ_Producao { get; private set; } = "https://api.pjbank.com.br";

        private static string _urlInicial { get; set; } = ("https://www.escola-api.example/webapi_producao/api");

        public static string MontarWebhook(string idOrg) =>
            _urlInicial + "/webhookFintechs/" + idOrg;

        /// <summary>
        /// Guid.ToString() gives the hyphenated 36-character form, so passing that same text to the
        /// string overload builds the same URL.
        /// </summary>
        public static string MontarWebhook(Guid idOrg) =>
            _urlInicial + "/webhookFintechs/" + idOrg.ToString();

        public static string AGENCIA_FIXA_PJ { get; private set; } = "1555";
    }
}
