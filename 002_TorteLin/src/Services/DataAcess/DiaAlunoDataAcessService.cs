/*
 * Fetches a student's day occurrences between two dates via buscaDiaDoAluno, sending listaGrupos
 * with the request.
 */
using BriviNia.Core;
using BriviNia.Core.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace TorteLin.Services.DataAcess
{
    public class DiaAlunoDataAcessService : DataAccessBase
    {
        /// <summary>
        /// Returns an empty collection when the reply is null or empty. Unlike most sibling
        /// services, this method awaits Tratar, so it completes only after the error alert is
        /// dismissed.
        /// </summary>
        public async Task<ObservableCollection<Ocorrencia>> BuscarDiaAluno(string pidAluno, DateTime pdtInicio, DateTime pdtFim, List<string> listaGrupos)
        {
            var retorno = new ObservableCollection<Ocorrencia>();

            try
            {
                string apiAdrress = API + @"buscaDiaDoAluno";
                ReqDiaAluno requisicao = new ReqDiaAluno
                {
                    Token = Settings.Token,
                    IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    IdAluno = pidAluno,
                    DataInicio = pdtInicio,
                    DataFim = pdtFim,
                    ListaGrupos = listaGrupos                    
                };
                string responseAPI = await Put(requisicao, apiAdrress);

                if (!string.IsNullOrEmpty(responseAPI))
                {
                    retorno = new ObservableCollection<Ocorrencia>(Newtonsoft.Json.JsonConvert.DeserializeObject<List<Ocorrencia>>(responseAPI));
                    var requisicaoJson = Newtonsoft.Json.JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception ex)
            {
                await trataErros.Tratar(ex.Message, ex.HResult, "buscaDiaDoAluno");
                
            }
          

            return retorno;
        }
    }
}
