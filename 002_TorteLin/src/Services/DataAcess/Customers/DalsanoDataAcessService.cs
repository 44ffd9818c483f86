/*
 * Three calls for one customer's integrations. Two PUT a request holding the session token to the
 * shared API base and decode the reply as a JSON string. The third posts a form to a separate
 * sign-on endpoint and returns the raw response body. Errors go to trataErros; the PUT-based
 * methods then return "", while the form post rethrows.
 */
using BriviNia.Core;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using System.Linq;

namespace TorteLin.Services.DataAcess.Customers
{
    public class DalsanoDataAcessService : DataAccessBase
    {
        /// <summary>
        /// Returns the decoded string, or "" when the reply is empty or any step throws.
        /// </summary>
        public async Task<string> obterTokenMoodle()
        {
            string retorno = "";
            try
            {
                var uri = API + "geraTokenMoodle";
                var requisicao = new ReqToken();
                requisicao.Token = Settings.Token;

                var json = await Put(requisicao, uri, true);
                if (!string.IsNullOrEmpty(json))
                {
                    retorno = JsonConvert.DeserializeObject<string>(json);
                    var u = JsonConvert.SerializeObject(requisicao);
                    return retorno;
                }
                return retorno;
            }
            catch (Exception e)
            {
                trataErros.Tratar(e.Message, e.HResult, "geraTokenMoodle");
                return retorno;
            }
        }

        /// <summary>
        /// Sends codUsuario and chaveMd5 as form fields login and token; failures are logged and
        /// rethrown, including a non-success status, which becomes an HttpRequestException.
        /// </summary>
        public async Task<string> DalsanoBibliotecaVirtual(String codUsuario, String chaveMd5)
        {

            // Setting TORTELIN_BIBLIOTECA points the sign-on at another server.
            var url = Environment.GetEnvironmentVariable("TORTELIN_BIBLIOTECA") ?? "https://library-sso.example/SSO/college";
            try
            {
                var dict = new Dictionary<string, string>
        {
            { "login", codUsuario },
            { "token", chaveMd5 }
        };
                var content = new FormUrlEncodedContent(dict);

                // A new HttpClient per call, disposed when the using block ends.
                using (var client = new HttpClient())
                {
                    // Envie a solicitação POST
                    HttpResponseMessage response = await client.PostAsync(url, content);

                    // Verifique se a resposta é bem-sucedida
                    if (response.IsSuccessStatusCode)
                    {
                        // Leia o conteúdo da resposta
                        string responseBody = await response.Content.ReadAsStringAsync();
                        return responseBody;
                    }
                    else
                    {
                        throw new HttpRequestException($"Erro ao enviar a solicitação. Código de status: {response.StatusCode}");
                    }
                }
            }
            catch (Exception e)
            {
                trataErros.Tratar(e.Message, e.HResult, "DalsanoBibliotecaVirtual");
                throw;
            }
        }

        /// <summary>
        /// The request names the selected student and the user's default period, so both Settings
        /// values must be set; a null one throws inside the try and yields "".
        /// </summary>
        public async Task<string> DalsanoMinhaBiblioteca()
        {
            string retorno = "";
            try
            {
                var uri = API + "minhaBibliotecaAutenticaAluno";
                var requisicao = new ReqContrato { Token = Settings.Token, IdAluno = Settings.AlunoSelecionado.Id, IdPeriodo = Settings.Usuario.PeriodoLetivoPadrao.Id };

                var json = await Put(requisicao, uri, true);
                if (!string.IsNullOrEmpty(json))
                {
                    retorno = JsonConvert.DeserializeObject<string>(json);
                    var u = JsonConvert.SerializeObject(requisicao);
                    // Any reply containing "Erro" is replaced by a fixed fallback address, so the
                    // caller gets a link instead of the error text.
                    if (retorno.Contains("Erro")) 
                    {
                        retorno = "https://www.college.example/minhabiblioteca";
                    }
                    return retorno;
                }
                return retorno;
            }
            catch (Exception e)
            {
                await trataErros.Tratar(e.Message, e.HResult, "minhaBibliotecaAutenticaAluno");
                return retorno;
            }
        }
    }
}
