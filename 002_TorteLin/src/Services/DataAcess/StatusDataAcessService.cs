/*
 * Reports user-side changes to the API: the status of publications, occurrences and messages, plus
 * events and contract acceptance during enrollment renewal. Each method builds a request with the
 * session token, sends it by PUT to its own endpoint on the shared API base and, on failure, hands
 * the exception to trataErros under the endpoint's name instead of throwing. The three status
 * methods return the decoded string reply or ""; the two renewal methods return no result.
 */
using System;
using System.Collections.Generic;
using BriviNia.Core;
using BriviNia.Core.Models;
using static BriviNia.Core.EnumeradoresApi;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Newtonsoft.Json;

namespace TorteLin.Services.DataAcess
{
    public class StatusDataAcessService : DataAccessBase
    {
        /// <summary>
        /// Skips the call and returns "" when no session token is stored.
        /// </summary>
        public async Task<string> AlteraStatusPublicacao(TipoStatusNotificacao status, List<string> ids)
        {
            string retorno = "";
            try
            {
                if (Settings.Token != null)
                {
                    var uri = API + "alteraStatusPublicacao";
                    var requisicao = new ReqAlteraStatus { Token = Settings.Token, Ids = ids, Status = status };
                    var json = await Put(requisicao, uri, true);
                    if (!string.IsNullOrEmpty(json))
                    {
                        retorno = JsonConvert.DeserializeObject<string>(json);
                        var u = JsonConvert.SerializeObject(requisicao);
                        return retorno;
                    }
                    return retorno;
                }
                return retorno;
            }
            catch (Exception e)
            {
                trataErros.Tratar(e.Message, e.HResult, "alteraStatusPublicacao");
                return retorno;
            } 
        }

        /// <summary>
        /// Same request shape as AlteraStatusPublicacao, sent to the occurrence endpoint without
        /// the token check.
        /// </summary>
        public async Task<string> AlteraStatusOcorrencia(TipoStatusNotificacao status, List<string> ids)
        {
            string retorno = "";
            try
            {
                var uri = API + "alteraStatusOcorrencia";
                var requisicao = new ReqAlteraStatus { Token = Settings.Token, Ids = ids, Status = status };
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
                trataErros.Tratar(e.Message, e.HResult, "alteraStatusOcorrencia");
                return retorno;
            }
        }

        /// <summary>
        /// Same request shape again, for messages, also without the token check.
        /// </summary>
        public async Task<string> AlteraStatusMensagem(TipoStatusNotificacao status, List<string> ids)
        {
            string retorno = "";
            try
            {
                var uri = API + "alteraStatusMensagem";
                var requisicao = new ReqAlteraStatus { Token = Settings.Token, Ids = ids, Status = status };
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
                trataErros.Tratar(e.Message, e.HResult, "alteraStatusMensagem");
                return retorno;
            }
        }

        /// <summary>
        /// Records one renewal event and where it came from: the geolocation lookup fills IP,
        /// country, region, city, postal code, time zone and coordinates, and the browser fields
        /// name the app and its current version.
        /// </summary>
        public async Task SalvaEnvento(MatriculaOnline matriculaOnline, string evento, string sistemaDisparou, string paginaDisparou)
        {
            try
            {
                GeoData geoData = new GeoData();
                // If GetGeoData throws or returns null, reading its fields fails, so the event is
                // not sent and the error goes to trataErros.
                geoData = await GetGeoData();

                var uri = API + "salvaEventosRenovacaoMatricula";
                var requisicao = new ReqEventosRenovacaoMatricula
                {
                    Token = Settings.Token,
                    IdPeriodo = matriculaOnline.IdPeriodoLetivo,
                    Evento = evento,
                    IdMatricula = matriculaOnline.IdMatricula,
                    SistemaDisparou = sistemaDisparou,
                    PaginaDisparou = paginaDisparou,
                    NomeBrowser = "App",
                    VersaoBrowser = VersionTracking.CurrentVersion,
                    UserAgentBrowser = null,  
                    IP = geoData.ip,
                    Pais = geoData.country_name,
                    Estado = geoData.region_name,
                    Cidade = geoData.city,
                    CEP = geoData.zip_code,
                    TimeZone = geoData.time_zone,
                    Latitude = geoData.latitude.ToString(),
                    Longitude =  geoData.longitude.ToString()
                };

                // A non-empty reply that isn't a JSON string makes DeserializeObject throw, which
                // lands in the catch.
                var json = await Put(requisicao, uri, true);
                if (!string.IsNullOrEmpty(json))
                {
                    var retorno = JsonConvert.DeserializeObject<string>(json);
                    var u = JsonConvert.SerializeObject(requisicao);
                }
            }
            catch (Exception e)
            {
                trataErros.Tratar(e.Message, e.HResult, "salvaEventosRenovacaoMatricula");
            }
        }

        /// <summary>
        /// Marks the renewal contract as accepted, linking the new enrollment id to the previous
        /// one taken from the selected student in Settings.
        /// </summary>
        public async Task AceitaContratoRenovacao(MatriculaOnline matriculaOnline)
        {
            try
            {
                GeoData geoData = new GeoData();
                // GetGeoData runs first, so a failure there also stops the acceptance from being
                // sent.
                geoData = await GetGeoData();

                var uri = API + "contratoAceitoRenovacaoMatriculaDalsano";
                var requisicao = new ReqEventosRenovacaoMatricula
                {
                    Token = Settings.Token,
                    IdMatricula = matriculaOnline.IdMatricula,
                    IdMatriculaAnteriorRenovacaoMatriculaDalsano = Settings.AlunoSelecionado.IdMatricula,
                };

                var json = await Put(requisicao, uri, true);
                if (!string.IsNullOrEmpty(json))
                {
                    var retorno = JsonConvert.DeserializeObject<string>(json);
                    var u = JsonConvert.SerializeObject(requisicao);
                }
            }
            catch (Exception e)
            {
                trataErros.Tratar(e.Message, e.HResult, "contratoAceitoRenovacaoMatriculaDalsano");
            }
        }
    }
}
