/*
 * Reads financial data for a student from the remote API: a list of financial entries and a
 * payment declaration result. Both methods build a request from the shared Settings state and
 * session token, send it with Put, and parse the JSON reply. They return an empty collection or an
 * empty string when the reply is empty or any step throws, and pass the exception to
 * trataErros.Tratar with the endpoint name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Newtonsoft.Json;
using BriviNia.Core;
using BriviNia.Core.Models;

namespace TorteLin.Services.DataAcess
{
    public class FinanceiroDataAcessService : DataAccessBase
    {

        /// <summary>
        /// Only the exact empty string selects Settings.AlunoSelecionado.Id; a null idAluno is sent
        /// as null.
        /// </summary>
        public async Task<ObservableCollection<Financeiro>> BuscarFinanceiroAluno(string idAluno= "")
        {
            ObservableCollection<Financeiro> retorno = new ObservableCollection<Financeiro>();
            try
            {
                if (idAluno == "")
                    idAluno = Settings.AlunoSelecionado.Id;

                string baseUrl = API + "buscaFinanceiroAluno";

                ReqInformacaoAluno requisicao = new ReqInformacaoAluno()
                {
                    IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    IdAluno = idAluno,
                    Token = Settings.Token
                };

                string response = await Put(requisicao, baseUrl, true);
                if (!string.IsNullOrEmpty(response))
                {

                    // A JSON null reply makes the collection constructor throw, so the result
                    // stays the empty collection created at the start.
                    retorno = new ObservableCollection<Financeiro>(JsonConvert.DeserializeObject<List<Financeiro>>(response));
                    var limpado = JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception e)
            {
                trataErros.Tratar(e.Message, e.HResult, "buscaFinanceiroAluno");
            }

            return retorno;
        }

        public async Task<string> linkDeclaracaoPagamento()
        {
            string retorno = "";
            try
            {

                string baseUrl = API + "imprimeDeclaracaoPagamento";
                // Only token, student and default period are set on this ReqContrato. Its other
                // fields, such as IdMatricula and EhHTML, keep whatever the type leaves them at.
                var requisicao = new ReqContrato();
                requisicao.Token = Settings.Token;
                requisicao.IdAluno = Settings.AlunoSelecionado.Id;
                requisicao.IdPeriodo = Settings.Usuario.PeriodoLetivoPadrao.Id;

                string response = await Put(requisicao, baseUrl, true);

                // The reply is parsed as a JSON string literal. An empty or null reply, or one
                // that fails to parse, leaves the empty string as the result.
                if (!string.IsNullOrEmpty(response))
                {
                    retorno = JsonConvert.DeserializeObject<string>(response);
                    var limpado = JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception e)
            {
                trataErros.Tratar(e.Message, e.HResult, "imprimeDeclaracaoPagamento");
            }

            return retorno;
        }

     
    }
}
