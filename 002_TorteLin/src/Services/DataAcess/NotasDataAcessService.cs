/*
 * Reads grade data for the selected student and the user's default academic period: the stages of
 * the course's first series, grades for one stage, overall averages, and string replies from the
 * report-card and performance-sheet endpoints. Each method builds a request from Settings, sends
 * it through Put and parses the reply with Json.NET. BuscaMediasGerais reports failures through
 * gradesError and returns null. The other methods report through trataErros.Tratar and return an
 * empty collection or an empty string.
 */
using System;
using BriviNia.Core;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Newtonsoft.Json;
using BriviNia.Core.Models;
using TorteLin.Services.Error;

namespace TorteLin.Services.DataAcess
{
    public class NotasDataAcessService : DataAccessBase
    {
        //Série Etapa
        public async Task<System.Collections.Generic.IEnumerable<Etapa>> BuscaEtapasSerie()
        {
            ObservableCollection<Etapa> retorno = new ObservableCollection<Etapa>();

            try
            {
                string apiAdrress = API + "buscaEtapasSerie";

                ReqSeries requisicao = new ReqSeries();
                requisicao.Token = Settings.Token;
                requisicao.IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id;
                // Only the first series of the student's course is used. An empty Series list
                // throws, and the method returns an empty collection.
                requisicao.IdSerie = Settings.AlunoSelecionado.Curso.Series[0].Id;

                string resposta = await Put(requisicao, apiAdrress, true);

                if (!String.IsNullOrEmpty(resposta))
                {
                    // The declared return type is IEnumerable, but an ObservableCollection is what
                    // is returned.
                    retorno = new ObservableCollection<Etapa>(JsonConvert.DeserializeObject<System.Collections.Generic.List<Etapa>>(resposta));

                    string json = JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "buscaEtapasSerie");
            }

            return retorno;
        }

        //Notas Etapa
        public async Task<System.Collections.Generic.IEnumerable<NotasEtapa>> BuscaNotasEtapas(string idEtapa)
        {
            // Grades for the stage identified by idEtapa. The result is an empty collection when
            // the reply is empty or the call fails.
            ObservableCollection<NotasEtapa> retorno = new ObservableCollection<NotasEtapa>();

            try
            {
                string apiAdrress = API + "buscaNotasEtapa";

                ReqNotas requisicao = new ReqNotas();
                requisicao.Token = Settings.Token;
                requisicao.IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id;
                requisicao.IdAluno = Settings.AlunoSelecionado.Id;
                requisicao.IdEtapa = idEtapa;

                string resposta = await Put(requisicao, apiAdrress, true);

                if (!String.IsNullOrEmpty(resposta))
                {
                    retorno = new ObservableCollection<NotasEtapa>(JsonConvert.DeserializeObject<System.Collections.Generic.List<NotasEtapa>>(resposta));

                    string json = JsonConvert.SerializeObject(requisicao);
                }
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "buscaNotasEtapa");
            }
            return retorno;
        }

        /// <summary>
        /// Created along with the service and used only by BuscaMediasGerais, whose handler call is
        /// awaited.
        /// </summary>
        public GradesError gradesError = new GradesError();

        //Medias Gerais (Todas as etapas da serie)
        public async Task<ResultadoFinal> BuscaMediasGerais()
        {
            ResultadoFinal retorno = new ResultadoFinal();

            try
            {
                string apiAdrress = API + "buscaMediasGerais";

                ReqNotas requisicao = new ReqNotas();
                requisicao.Token = Settings.Token;
                requisicao.IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id;
                requisicao.IdAluno = Settings.AlunoSelecionado.Id;

                var resposta = await Put(requisicao, apiAdrress, true);

                if (!String.IsNullOrEmpty(resposta))
                {
                    retorno = JsonConvert.DeserializeObject<ResultadoFinal>(resposta);

                    string json = JsonConvert.SerializeObject(requisicao);
                }

                // An empty reply returns a default ResultadoFinal, while a failure returns null,
                // so callers can tell the two cases apart.
                return retorno;

            }
            catch (Exception Ex)
            {
                await gradesError.HandleErrorGrades(Ex.Message, Ex.HResult, "buscaMediasGerais");
                return null;
            }
            
        }

        /// <summary>
        /// Returns the decoded string reply of imprimeBoletim, or "" when the reply is empty or the
        /// call fails.
        /// </summary>
        public async Task<string> linkBoletim()
        {
            string retorno = "";

            try
            {
                string apiAdrress = API + "imprimeBoletim";

                ReqInformacaoAluno requisicao = new ReqInformacaoAluno();
                requisicao.Token = Settings.Token;
                requisicao.IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id;
                requisicao.IdAluno = Settings.AlunoSelecionado.Id;

                var resposta = await Put(requisicao, apiAdrress, true);

                if (!String.IsNullOrEmpty(resposta))
                {
                    retorno = JsonConvert.DeserializeObject<string>(resposta);

                    string json = JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "imprimeBoletim");
            }

            return retorno;
        }

        /// <summary>
        /// The stage id is sent as IdEtapa. The period goes in IdPeriodo, not the IdPeriodoLetivo
        /// field the other requests here use.
        /// </summary>
        public async Task<string> linkFichaAproveitamento(string id)
        {
            string retorno = "";

            try
            {
                string apiAdrress = API + "imprimeFichaAproveitamento";

                ReqImprimeFichaAproveitamento requisicao = new ReqImprimeFichaAproveitamento();
                requisicao.Token = Settings.Token;
                requisicao.IdPeriodo = Settings.Usuario.PeriodoLetivoPadrao.Id;
                requisicao.IdAluno = Settings.AlunoSelecionado.Id;
                requisicao.IdEtapa = id;

                var resposta = await Put(requisicao, apiAdrress, true);

                if (!String.IsNullOrEmpty(resposta))
                {
                    retorno = JsonConvert.DeserializeObject<string>(resposta);

                    string json = JsonConvert.SerializeObject(requisicao);
                }

            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "imprimeFichaAproveitamento");
            }

            return retorno;
        }


    }
}
