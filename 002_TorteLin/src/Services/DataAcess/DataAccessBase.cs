/*
 * Shared HTTP layer for the data-access services. Each request creates its own HttpClient, sends
 * JSON built with Json.NET to an endpoint under API, and hands back the raw reply text. Put,
 * PutSync and Get report connection problems themselves: they show an alert and return null, so
 * callers only check for null or empty. GetAsync instead throws, and buscaDataHoraServidor lets
 * HttpClient errors through. Subclasses build their addresses from API and report their own
 * failures through the inherited trataErros.
 */
using Newtonsoft.Json;
using BriviNia.Core;
using static BriviNia.Core.EnumeradoresApi;
using BriviNia.Core.Models;
using BriviNia.Core.Models.Conexao;
using TorteLin.Views;
using TorteLin.Services.Error;
using TorteLin.Services.Mensagem;
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorteLin.Services.DataAcess
{
    public class DataAccessBase
    {
        // Setting TORTELIN_API points the app at another server; the school's address is the default.
        public string API = Environment.GetEnvironmentVariable("TORTELIN_API") ?? @"https://webapi.example/webapi_producao/api/";
        /// <summary>
        /// Each service object gets its own instance. Subclasses pass it exception messages,
        /// HResults and endpoint names.
        /// </summary>
        public TrataErros trataErros = new TrataErros();

        /// <summary>
        /// Returns the reply body whatever the HTTP status, so an error page also comes back as
        /// text. Only a body containing "Timeout Expired", or a thrown exception, becomes null
        /// after the connection alert. With assincrono false, the response is read through Result,
        /// which blocks the caller until the PUT completes.
        /// </summary>
        public async Task<string> Put(object requisicao, string uri, bool assincrono = true)
        {
            try
            {
                var httpClient = new HttpClient();

                var httpContent = new StringContent(
                JsonConvert.SerializeObject(requisicao), Encoding.UTF8, "application/json");

                string responseAPI = "";

                if (assincrono)
                {
                    responseAPI = await (await httpClient.PutAsync(uri, httpContent)).Content.ReadAsStringAsync();
                }
                else
                {
                    responseAPI = await httpClient.PutAsync(uri, httpContent).Result.Content.ReadAsStringAsync();
                }

                // Checked by substring, so any body containing this text is treated like a failed
                // connection.
                if (responseAPI.Contains("Timeout Expired"))
                {
                    var msn = new MensagemService();

                    msn.MostrarErroConexao();
                    return null;
                }

                return responseAPI;
            }
            catch (Exception)
            {
                var msn = new MensagemService();
                msn.MostrarErroConexao();
                return null;
            }

        }

        /// <summary>
        /// async void, so callers cannot await it; a failed POST shows the connection alert.
        /// </summary>
        public async  void Moodle(string uri, string usuario,string senha)
        {
            var httpClient = new HttpClient();

            var userJson = new usuarioMoodle
            {
                username = usuario,
                password = senha,
            };
            var httpContent = new StringContent(JsonConvert.SerializeObject(userJson), Encoding.UTF8, "application/json");

            try
            {
                await httpClient.PostAsync(uri, httpContent);
            }
            catch (Exception)
            {
                var msn = new MensagemService();
                msn.MostrarErroConexao();
            }
        }

        /// <summary>
        /// Lowercase property names make the serialized JSON keys exactly username and password.
        /// </summary>
        private class usuarioMoodle
        {
            public string username { get; set; }
            public string password { get; set; }
        }

        /// <summary>
        /// Snake_case properties match the keys of the geolocation JSON read by GetGeoData.
        /// </summary>
        public class GeoData
        {
            public string ip { get; set; }
            public string country_code { get; set; }
            public string country_name { get; set; }
            public string region_code { get; set; }
            public string region_name { get; set; }
            public string city { get; set; }
            public string zip_code { get; set; }
            public string time_zone { get; set; }
            public double latitude { get; set; }
            public double longitude { get; set; }
            public int metro_code { get; set; }
        }


        private string ObterToken()
        {

            return Settings.Token;
        }

        
        /// <summary>
        /// Plataforma is fixed to Android. Model and OS version are read from Plugin.DeviceInfo at
        /// each call.
        /// </summary>
        public Dispositivo ObterDispositivoAtual()
        {
            var dispositivoAtual = new Dispositivo()
            {
                Plataforma = BriviNia.Core.EnumeradoresApi.Plataformas.Android,
                ModeloDispositivo = Plugin.DeviceInfo.CrossDeviceInfo.Current.Model.ToString(),
                VersaoSistemaOperacional = Plugin.DeviceInfo.CrossDeviceInfo.Current.Version.ToString(), // Versão do android
            };

            return dispositivoAtual;
        }
        /// <summary>
        /// Follows the same null rules as Put, but always blocks on Result while sending.
        /// AlteraRespostaAluno calls it inside Task.Run.
        /// </summary>
        public async Task<string> PutSync(object requisicao, string uri)
        {
            try
            {
                var httpClient = new HttpClient();

                var httpContent = new StringContent(
                JsonConvert.SerializeObject(requisicao), Encoding.UTF8, "application/json");

                string responseAPI = await httpClient.PutAsync(uri, httpContent).Result.Content.ReadAsStringAsync();

                if (responseAPI.Contains("Timeout Expired"))
                {
                    var msn = new MensagemService();

                    msn.MostrarErroConexao();
                    return null;
                }

                return responseAPI;
            }
            catch
            {
                var msn = new MensagemService();
                msn.MostrarErroConexao();
                return null;
            }

        }
        /// <summary>
        /// Same contract as Put, for GET: body text on any status, or null plus the connection
        /// alert on a timeout text or an exception.
        /// </summary>
        public async Task<string> Get(string uri)
        {
            try
            {
                var httpClient = new HttpClient();

                string responseAPI = "";


                responseAPI = await (await httpClient.GetAsync(uri)).Content.ReadAsStringAsync();


                if (responseAPI.Contains("Timeout Expired"))
                {
                    var msn = new MensagemService();

                    msn.MostrarErroConexao();
                    return null;
                }

                return responseAPI;
            }
            catch
            {
                var msn = new MensagemService();
                msn.MostrarErroConexao();
                return null;
            }

        }
        /// <summary>
        /// Returns an empty GeoData when Get yields null; Get has already shown the connection
        /// alert in that case.
        /// </summary>
        public async Task<GeoData> GetGeoData()
        {
            GeoData geoData = new GeoData();

            var responseAPI = await Get("https://freegeoip.app/json/");
            if (responseAPI != null)
            {
                geoData = JsonConvert.DeserializeObject<GeoData>(responseAPI);
            }

            return geoData;
        }

        /// <summary>
        /// Has no catch: GetStringAsync throws on a non-success status or a network failure, and
        /// the exception goes to the caller. The reply is a JSON date string, which Json.NET parses
        /// to DateTime.
        /// </summary>
        public async Task<DateTime> buscaDataHoraServidor()
        {

            string ApiAdrress = API + @"buscaHora";

            var httpClient = new HttpClient();


            var responseAPI = await httpClient.GetStringAsync(ApiAdrress);
            if (responseAPI != null)
            {
                return JsonConvert.DeserializeObject<DateTime>(responseAPI);
            }

            return DateTime.Now;
        }



        /// <summary>
        /// If queryParams is given, its public properties become name=value pairs, URL-encoded by
        /// FormUrlEncodedContent and appended after '?'. The url passed in must therefore not
        /// already hold a query. Example: new { a = 1, b = "x y" } gives url?a=1&amp;b=x+y. Null
        /// property values become empty strings.
        /// </summary>
        public async Task<string> GetAsync(string url, object queryParams = null)
        {
            try
            {
                if (queryParams != null)
                {
                    // Convertendo o objeto de parâmetros para uma string de consulta
                    var queryString = new FormUrlEncodedContent(
                        queryParams.GetType().GetProperties()
                            .ToDictionary(prop => prop.Name, prop => prop.GetValue(queryParams)?.ToString() ?? string.Empty)
                    ).ReadAsStringAsync().Result;

                    // Acrescentando a string de consulta à URL
                    url = $"{url}?{queryString}";
                }

                var httpClient = new HttpClient();

                // Fazendo a requisição GET usando a URL apenas
                var response = await httpClient.GetAsync(url);

                // Verificando a resposta
                if (response.IsSuccessStatusCode)
                {
                    // Lendo o conteúdo da resposta
                    return await response.Content.ReadAsStringAsync();
                }
                else
                {
                    // A non-success status and any other failure are rethrown as an Exception
                    // wrapping the cause. No alert is shown here, unlike Put and Get.
                    throw new HttpRequestException($"Erro na resposta da API: {response.ReasonPhrase}");
                }
            }
            catch (Exception ex)
            {
                // Tratamento de exceções
                throw new Exception($"Erro na chamada GET: {ex.Message}", ex);
            }
        }


    }
}
