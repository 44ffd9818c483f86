/*
 * Fetches the selected student's timetables from the remote API and records attendance. The two
 * schedule methods send the same request (student, default academic period, token) to the
 * buscaHorarioAluno and buscaHorarioAlunoEAD endpoints and parse the reply into Horario items.
 * RegistraPresenca sends today's date with a lesson type and does not read the reply. Every
 * failure goes to trataErros.Tratar with the endpoint name, after which the schedule methods
 * return an empty collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Newtonsoft.Json;
using BriviNia.Core;
using static BriviNia.Core.EnumeradoresApi;
using BriviNia.Core.Models;

namespace TorteLin.Services.DataAcess
{
    public class GradeHorariaAsyncDataAcessServices : DataAccessBase
    {

        /// <summary>
        /// Returns an empty collection, not null, when the reply is empty, is JSON null or fails to
        /// parse.
        /// </summary>
        public async Task<ObservableCollection<Horario>> BuscarInformacoes()
        {
            ObservableCollection<Horario> retorno = new ObservableCollection<Horario>();
            try
            {

                string baseUrl = API + "buscaHorarioAluno";

                ReqInformacaoAluno requisicao = new ReqInformacaoAluno()
                {
                    IdAluno = Settings.AlunoSelecionado.Id,
                    IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    Token = Settings.Token
                };

                string response = await Put(requisicao, baseUrl, true);
                if (!string.IsNullOrEmpty(response))
                {

                    retorno = new ObservableCollection<Horario>(JsonConvert.DeserializeObject<List<Horario>>(response));
                    var limpado = JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception e)
            {
                trataErros.Tratar(e.Message, e.HResult, "buscaHorarioAluno");
            }

            return retorno;
        }

        /// <summary>
        /// Same request as BuscarInformacoes, sent to the buscaHorarioAlunoEAD endpoint and parsed
        /// the same way.
        /// </summary>
        public async Task<ObservableCollection<Horario>> BuscarHorarioEaD()
        {
            ObservableCollection<Horario> retorno = new ObservableCollection<Horario>();
            try
            {

                string baseUrl = API + "buscaHorarioAlunoEAD";

                ReqInformacaoAluno requisicao = new ReqInformacaoAluno()
                {
                    IdAluno = Settings.AlunoSelecionado.Id,
                    IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    Token = Settings.Token
                };

                string response = await Put(requisicao, baseUrl, true);
                if (!string.IsNullOrEmpty(response))
                {

                    retorno = new ObservableCollection<Horario>(JsonConvert.DeserializeObject<List<Horario>>(response));
                    var limpado = JsonConvert.SerializeObject(requisicao);


                }

            }
            catch (Exception e)
            {
                trataErros.Tratar(e.Message, e.HResult, "buscaHorarioAlunoEAD");
            }

            return retorno;
        }

        public async Task RegistraPresenca(TipoAula tipoAula)
        {
            try
            {
                string baseUrl = API + "lancarPresenca";
                // DateTime.Now.Date is the device's local date at midnight. A mark made just after
                // midnight counts for the new day, and the time of day is never sent.
                DateTime data = DateTime.Now.Date;

                ReqLancarPresenca requisicao = new ReqLancarPresenca
                {
                    IdMatricula = Settings.AlunoSelecionado.IdMatricula,
                    DataPresenca = data,
                    TipoAula = tipoAula,
                    Token = Settings.Token
                };

                // The reply is not read. The returned task finishes once the call returns or its
                // exception has gone to trataErros, so callers cannot tell those two outcomes
                // apart.
                string response = await Put(requisicao, baseUrl, true);
            }
            catch (Exception e)
            {
                trataErros.Tratar(e.Message, e.HResult, "lancarPresenca");
            }
        }
    }
}
