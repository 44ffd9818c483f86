/*
 * Supplies fixed sandbox and production API base addresses and an agency number, and builds
 * webhook URLs under the "/webhookPJBank/" path.
 */
using System;

namespace BriviNia.Core.Models.PJBank
{
    /// <summary>
    /// Link da API do PJBank
    /// </summary>
    public static class Constantes
    {
        public static string API_PJ_Sandbox { get; private set; } = "https://sandbox.pjbank.com.br";

        public static string API_PJ_Producao { get; private set; } = "https://api.pjbank.com.br";

        private static string _urlInicial { get; set; } = ("https://www.escola-api.example/webapi_producao/api");

        /// <summary>
        /// The id is concatenated without escaping; a null id leaves the URL ending in the trailing
        /// slash.
        /// </summary>
        public static string MontarWebhook(string idOrg) =>
            _urlInicial + "/webhookPJBank/" + idOrg;
        
        public static string MontarWebhook(Guid idOrg) =>
            _urlInicial + "/webhookPJBank/" + idOrg.ToString();
        
        public static string NumAgencia { get; private set; } = "1555";
    }
}
