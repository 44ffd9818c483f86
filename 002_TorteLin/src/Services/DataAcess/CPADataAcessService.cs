/*
 * Reads and updates survey data for the selected student. It fetches surveys, then groups of a
 * survey, then the questions of a group, each by a PUT carrying the token and
 * Settings.AlunoSelecionado.Id. These methods have no try/catch, unlike the sibling services. A
 * deserialization error, or a null Settings value, therefore reaches the caller. A failed
 * connection only yields an empty collection, because Put returns null after showing its alert.
 * AlteraRespostaAluno is synchronous and holds the calling thread until the server answers.
 */
using BriviNia.Core;
using BriviNia.Core.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace TorteLin.Services.DataAcess
{
    public class CPADataAcessService : DataAccessBase
    {
        /// <summary>
        /// Sends the default period and the selected student's id, and wraps the returned list in
        /// an ObservableCollection. The collection is empty when there is no reply.
        /// </summary>
        public async Task<ObservableCollection<Enquete>> BuscarEnquetesAluno()
        {

            string apiAdrress = API + @"buscaEnquetes";
            ReqInformacaoAluno requisicao = new ReqInformacaoAluno
            {
                Token = Settings.Token,
                IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                IdAluno = Settings.AlunoSelecionado.Id,

            };
            string responseAPI = await Put(requisicao, apiAdrress);

            var retorno = new ObservableCollection<Enquete>();

            if (!string.IsNullOrEmpty(responseAPI))
            {
                retorno = new ObservableCollection<Enquete>(Newtonsoft.Json.JsonConvert.DeserializeObject<List<Enquete>>(responseAPI));
                var requisicaoJson = Newtonsoft.Json.JsonConvert.SerializeObject(requisicao);
            }

            return retorno;
        }
        /// <summary>
        /// The completo parameter defaults to false and is sent unchanged as Completo along with
        /// the survey id.
        /// </summary>
        public async Task<ObservableCollection<GrupoEnquete>> BuscarGruposEnquetesAluno(string idEnquete, bool completo = false)
        {

            string apiAdrress = API + @"buscaGruposEnquete";
            ReqGrupoEnquete requisicao = new ReqGrupoEnquete
            {
                Token = Settings.Token,
                IdEnquete = idEnquete,
                IdAluno = Settings.AlunoSelecionado.Id,
                IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                Completo = completo
            };
            string responseAPI = await Put(requisicao, apiAdrress);

            var retorno = new ObservableCollection<GrupoEnquete>();

            if (!string.IsNullOrEmpty(responseAPI))
            {
                retorno = new ObservableCollection<GrupoEnquete>(Newtonsoft.Json.JsonConvert.DeserializeObject<List<GrupoEnquete>>(responseAPI));
                var requisicaoJson = Newtonsoft.Json.JsonConvert.SerializeObject(requisicao);
            }

            return retorno;
        }
        /// <summary>
        /// idGrupo is sent as IdGrupoEnquete. The reply is the list of questions for that group.
        /// </summary>
        public async Task<ObservableCollection<PerguntaEnquete>> BuscarPerguntasEnquetesAluno(string idGrupo)
        {

            string apiAdrress = API + @"buscaPerguntasGrupoEnquete";
            ReqPerguntasEnquete requisicao = new ReqPerguntasEnquete
            {
                Token = Settings.Token,
                IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                IdAluno = Settings.AlunoSelecionado.Id,
                IdGrupoEnquete = idGrupo
            };
            string responseAPI = await Put(requisicao, apiAdrress);

            var retorno = new ObservableCollection<PerguntaEnquete>();

            if (!string.IsNullOrEmpty(responseAPI))
            {
                retorno = new ObservableCollection<PerguntaEnquete>(Newtonsoft.Json.JsonConvert.DeserializeObject<List<PerguntaEnquete>>(responseAPI));
                var requisicaoJson = Newtonsoft.Json.JsonConvert.SerializeObject(requisicao);
            }

            return retorno;
        }
        /// <summary>
        /// Sends one answer change: an option number, free text, optional discipline and professor
        /// ids, and the excluir flag. Because Result is read below, the calling thread waits for
        /// the reply.
        /// </summary>
        public RespostaEnquete AlteraRespostaAluno(string idPergunta, short opcao, string textoResposta, string idDisciplina = null, string idProfessor = null, bool excluir = false)
        {
            string apiAdrress = API + @"alteraRespostaEnquete";
            ReqResposta requisicao = new ReqResposta
            {
                Token = Settings.Token,
                IdPergunta = idPergunta,
                Opcao = opcao,
                Resposta = textoResposta,
                IdAluno = Settings.AlunoSelecionado.Id,
                IdDisciplina = idDisciplina,
                IdProfessor = idProfessor,
                Excluir = excluir
            };

            // The request runs off the caller's thread, so reading Result below does not wait on
            // a continuation queued to the blocked UI thread.
            var responseAPI = Task.Run(() => PutSync(requisicao, apiAdrress));
            RespostaEnquete retorno = new RespostaEnquete();

            // PutSync catches its own exceptions and returns null on failure. A null reply leaves
            // a new, empty RespostaEnquete as the result.
            if (responseAPI.Result != null)
            {
                retorno = Newtonsoft.Json.JsonConvert.DeserializeObject<RespostaEnquete>(responseAPI.Result);
            }

            return retorno;
        }
    }
}
