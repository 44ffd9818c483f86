/*
 * Fetches document data for the selected student from a remote API: contracts, the additive term,
 * school records, document debits and document requests. Each method builds a request object from
 * the shared Settings state, which holds the selected student, the user's default academic period
 * and the session token. It sends that request through Put, using API plus the endpoint name, and
 * parses the JSON reply. Any exception, including an unset selection in Settings or a malformed
 * reply, goes to trataErros.Tratar with the endpoint name. The method then returns its starting
 * value instead of throwing, so Settings.AlunoSelecionado must be set for a call to return data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using BriviNia.Core;
using BriviNia.Core.Models;

namespace TorteLin.Services.DataAcess
{
    public class DocumentoAcessServices : DataAccessBase
    {
        /// <summary>
        /// Returns the contract text parsed from a JSON string reply. It returns an empty string
        /// when the server says the contract is unavailable, when the reply is null or empty, or
        /// when any step throws. EhHTML is sent as false.
        /// </summary>
        public async Task<string> PrintContract()
        {
            string retorno = "";
            try
            {
                string baseUrl = API + "imprimeContrato";
                ReqContrato requisicao = new ReqContrato()
                {
                    IdAluno = Settings.AlunoSelecionado.Id,
                    IdPeriodo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    Token = Settings.Token,
                    EhHTML = false,
                    IdMatricula = Settings.AlunoSelecionado.IdMatricula
                };

                string response = await Put(requisicao, baseUrl, true);
                // The unavailable-contract message is checked on the raw text before parsing,
                // because the JSON string parse below could throw on it.
                if(response != null && response.Contains("Contrato indisponivel no momento"))
                {
                    return "";
                }
                if (!string.IsNullOrEmpty(response))
                {
                    // The reply is a JSON string literal, so deserializing to string strips the
                    // quotes and unescapes it. A reply such as a JSON object throws here and lands
                    // in the catch with retorno still empty.
                    retorno = JsonConvert.DeserializeObject<string>(response);
                    var limpado = JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception e)
            {
                await trataErros.Tratar(e.Message, e.HResult, "imprimeContrato");
            }

            return retorno;
        }
        /// <summary>
        /// Gets the contract for the module number passed in. Unlike PrintContract, the request
        /// sends enrolment, organization and module, with no token and no period.
        /// </summary>
        public async Task<string> PrintContractPos(int Modulo)
        {
            string retorno = "";
            try
            {

                string baseUrl = API + "imprimeContratoPosEad";
                ReqImprimeContratoPosEad requisicao = new ReqImprimeContratoPosEad
                {
                    IdMatricula = Settings.AlunoSelecionado.IdMatricula,
                    IdOrganizacao = Settings.Usuario.IdOrganizacao,
                    Modulo = Modulo
                };

                string response = await Put(requisicao, baseUrl, true);

                // Same unavailable-contract check as PrintContract, so that message gives an empty
                // string and no error report.
                if (response != null && response.Contains("Contrato indisponivel no momento"))
                {
                    return "";
                }

                if (!string.IsNullOrEmpty(response))
                {
                    retorno = JsonConvert.DeserializeObject<string>(response);
                    var limpado = JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception e)
            {
                await trataErros.Tratar(e.Message, e.HResult, "imprimeContratoPosEad");
            }

            return retorno;
        }
        public async Task<string> PrintAdditiveTerm()
        {
            string retorno = "";
            try
            {
                // This calls the same endpoint as PrintContract, asking for the additive-term
                // model (5) instead of the contract.
                string baseUrl = API + "imprimeContrato";
                ReqContrato requisicao = new ReqContrato
                {
                    IdAluno = Settings.AlunoSelecionado.Id,
                    IdPeriodo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    Token = Settings.Token,
                    EhHTML = false,
                    IdMatricula = Settings.AlunoSelecionado.IdMatricula,
                    Modelo = 5
                };

                string response = await Put(requisicao, baseUrl, true);

                // The text checked here differs from the one in the contract methods. A
                // contract-unavailable message would therefore reach the parse below rather than
                // return early.
                if (response != null && response.Contains("Termo Aditivo indisponivel no momento"))
                {
                    return "";
                }

                if (!string.IsNullOrEmpty(response))
                {
                    retorno = JsonConvert.DeserializeObject<string>(response);
                    var limpado = JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception e)
            {
                await trataErros.Tratar(e.Message, e.HResult, "imprimeContrato");
            }

            return retorno;
        }

        /// <summary>
        /// Loads every document debit for the selected student. It keeps those whose TipoDebito is
        /// "S" when solicitado is true, and all others, including a null TipoDebito, when it is
        /// false. For example, types S, D, S give two items with true and one with false.
        /// </summary>
        public async Task<ObservableCollection<DebitoDocumento>> buscaDebitosDocumentos(bool solicitado = false)
        {

            ObservableCollection<DebitoDocumento> retorno = new ObservableCollection<DebitoDocumento>();
            try
            {

                string baseUrl = API + "buscaDebitoDocumento";

                ReqDebitoDocumentos requisicao = new ReqDebitoDocumentos
                {
                    IdAluno = Settings.AlunoSelecionado.Id,
                    Token = Settings.Token
                };

                string response = await Put(requisicao, baseUrl, true);
                if (!string.IsNullOrEmpty(response))
                {


                    // A reply of JSON null makes the collection constructor throw
                    // ArgumentNullException. The catch reports it and the empty collection created
                    // at the start is returned.
                    retorno = new ObservableCollection<DebitoDocumento>(JsonConvert.DeserializeObject<List<DebitoDocumento>>(response));
                    var limpado = JsonConvert.SerializeObject(requisicao);


                    // Filtering happens on the client after the full list arrives. Each branch
                    // copies into a new collection rather than removing items in place.
                    if (solicitado)
                        retorno = new ObservableCollection<DebitoDocumento>(retorno.Where(l => l.TipoDebito == "S").ToList());
                    else
                        retorno = new ObservableCollection<DebitoDocumento>(retorno.Where(l => l.TipoDebito != "S").ToList());

                }


            }
            catch (Exception e)
            {
                await trataErros.Tratar(e.Message, e.HResult, "buscaDebitoDocumento");
            }

            return retorno;
        }

        /// <summary>
        /// Sends a request for the described document and returns the server's message parsed from
        /// a JSON string. It returns null, not an empty string, when the reply is empty or a step
        /// fails.
        /// </summary>
        public async Task<string> solicitaDocumento(string descricaoDocumento)
        {
            string retorno = null;
            try
            {
                string baseUrl = API + "solicitarDocumento";

                // IdTurma is the class of the first series of the selected course. An empty Series
                // or Turmas throws here, and the method reports it and returns null.
                ReqSolicitarDocumentos requisicao = new ReqSolicitarDocumentos
                {
                    IdAluno = Settings.AlunoSelecionado.Id,
                    IdTurma = Settings.AlunoSelecionado.Curso.Series[0].Turmas[0].Id,
                    Token = Settings.Token,
                    DescricaoDocumento = descricaoDocumento,
                };

                string response = await Put(requisicao, baseUrl, true);

                if (!string.IsNullOrEmpty(response))
                {
                    retorno = JsonConvert.DeserializeObject<string>(response);
                    var limpado = JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception e)
            {
                await trataErros.Tratar(e.Message, e.HResult, "solicitarDocumento");
            }

            return retorno;
        }

        /// <summary>
        /// Returns the student's record extract parsed from a JSON string, or null on an empty
        /// reply or a failure. The default period travels in the request's IdPeriodoAtual field.
        /// </summary>
        public async Task<string> PrintSchoolRecords()
        {
            string retorno = null;
            try
            {
                string baseUrl = API + "imprimeExtratoAluno";

                ReqDadosPessoais requisicao = new ReqDadosPessoais
                {
                    Token = Settings.Token,
                    IdAluno = Settings.AlunoSelecionado.Id,
                    IdMatricula = Settings.AlunoSelecionado.IdMatricula,
                    IdPeriodoAtual = Settings.Usuario.PeriodoLetivoPadrao.Id,
                };

                string response = await Put(requisicao, baseUrl, true);

                if (!string.IsNullOrEmpty(response))
                {
                    retorno = JsonConvert.DeserializeObject<string>(response);
                    var limpado = JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception e)
            {
                await trataErros.Tratar(e.Message, e.HResult, "imprimeExtratoAluno");
            }

            return retorno;
        }

       
    }
}
