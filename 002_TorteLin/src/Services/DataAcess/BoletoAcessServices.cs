/*
 * Requests boleto data by id from ImprimeBoleto, using the user's default period and token, and
 * returns the string decoded from the JSON reply.
 */
using BriviNia.Core;
using System.Threading.Tasks;
using BriviNia.Core.Models;
using System;

namespace TorteLin.Services.DataAcess
{
    public class BoletoAcessServices : DataAccessBase
    {
        /// <summary>
        /// Returns an empty string when the reply is null or empty, or when an error is reported.
        /// </summary>
        public async Task<string> BuscarInformacoes(string idBoleto)
        {
            string retorno = "";

            try
            {

                string apiAdrress = API + @"ImprimeBoleto";
                ReqBoleto requisicao = new ReqBoleto
                {
                    IdBoleto = idBoleto,
                    IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    Token = Settings.Token,
                };
                var responseAPI = await Put(requisicao, apiAdrress);

                if (!string.IsNullOrEmpty(responseAPI))
                {
                    // The reply is a JSON string literal, so deserializing it to string removes
                    // the quotes and unescapes its contents.
                    retorno = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(responseAPI);
                    var requisicaoJson = Newtonsoft.Json.JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception ex)
            {
                trataErros.Tratar(ex.Message, ex.HResult, "ImprimeBoleto");
                
            }
            return retorno;
        }
    }
}
