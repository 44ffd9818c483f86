/*
 * Loads the diary entries for one turma and disciplina between two dates via buscaDiarioTurma.
 * Errors are reported through trataErros and yield an empty collection.
 */
using BriviNia.Core;
using BriviNia.Core.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace TorteLin.Services.DataAcess
{
    public class ConteudoAcessService : DataAccessBase
    {
        /// <summary>
        /// The dates are passed through without checks and serialized by Json.NET, so a start later
        /// than the end is left to the server.
        /// </summary>
        public async Task<ObservableCollection<Conteudo>> BuscarConteudoAluno(string pidTurma, string pidDisciplina, DateTime pdtInicio, DateTime pdtFim)
        {

            var retorno = new ObservableCollection<Conteudo>();

            try
            {

                string apiAdrress = API + @"buscaDiarioTurma";

                ReqDiaTurma requisicao = new ReqDiaTurma
                {
                    Token = Settings.Token,
                    IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    IdTurma = pidTurma,
                    IdDisciplina = pidDisciplina,
                    DataInicio = pdtInicio,
                    DataFim = pdtFim,                    

                };
                var responseAPI = await Put(requisicao, apiAdrress);

                if (!string.IsNullOrEmpty(responseAPI))
                {
                    retorno = new ObservableCollection<Conteudo>(Newtonsoft.Json.JsonConvert.DeserializeObject<List<Conteudo>>(responseAPI));
                    var requisicaoJson = Newtonsoft.Json.JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception ex)
            {
                // Tratar is not awaited, so the empty collection returns while the error alert may
                // still be showing.
                trataErros.Tratar(ex.Message, ex.HResult, "buscaDiarioTurma");  
            }

            return retorno;


        }
    }
}
