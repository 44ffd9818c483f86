/*
 * Loads agenda items, pending-notification counters and publication replies from the API, and
 * uploads files to it. Each call builds a request from the token, the default academic period and
 * the selected student held in Settings, sends it through Put and parses the JSON reply with
 * Json.NET. The feed, calendar and single-date helpers all go through BuscarInformacoes.
 * BuscarInformacoes and BuscarInformacoesPorTipo merge their results into the shared lstTodos
 * collection, and each keeps its own record of which student that collection was filled for.
 * Exceptions are caught in each method and passed to trataErros.Tratar with an endpoint or method
 * label, so callers get a default result rather than an exception.
 */
using System;
using System.Collections.Generic;
using BriviNia.Core;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Newtonsoft.Json;
using BriviNia.Core.Models;
using System.Linq;
using Plugin.Media.Abstractions;

namespace TorteLin.Services.DataAcess
{
    public class InformacoesDataAcessService : DataAccessBase
    {
        /// <summary>
        /// Shared cache that BuscarInformacoes and BuscarInformacoesPorTipo add to. Being an
        /// ObservableCollection, bound views see each Add and Remove. It is never cleared as a
        /// whole; only entries of the requested types are removed when the selected student
        /// changes.
        /// </summary>
        public ObservableCollection<Informacao> lstTodos { get; set; }
        /// <summary>
        /// Student the BuscarInformacoes merge last loaded for, compared with != against
        /// Settings.AlunoSelecionado. It starts null, so the first call that passes types purges
        /// those types.
        /// </summary>
        private Aluno alunoSelecionado { get; set; }
        /// <summary>
        /// Same kind of marker for BuscarInformacoesPorTipo, kept apart so that a per-type fetch
        /// and a multi-type fetch each detect a student change on their own.
        /// </summary>
        private Aluno alunoSelecionadoAgen { get; set; }

        public InformacoesDataAcessService()
        {
            lstTodos = new ObservableCollection<Informacao>();
        }

        /// <summary>
        /// Fetches one agenda item by id from buscaAgendaID. The result is a new empty Informacao
        /// when the reply is empty or the call throws.
        /// </summary>
        public async Task<Informacao> BuscarInformacoesID(string pID)
        {
            Informacao retorno = new Informacao();

            try
            {
                string apiAdrress = API + "buscaAgendaID";

                ReqAgenda requisicao = new ReqAgenda
                {
                    IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    Token = Settings.Token,
                    ID = pID
                };
                string resposta = await Put(requisicao, apiAdrress, true);

                if (!String.IsNullOrEmpty(resposta))
                {
                    retorno = JsonConvert.DeserializeObject<Informacao>(resposta);

                    string json = JsonConvert.SerializeObject(requisicao);
                }
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "buscaAgendaID");
            }
            return retorno;
        }

        /// <summary>
        /// Makes two buscaAgenda calls covering only today. The first asks for tasks (Tarefa) for
        /// the selected student; the second asks for tests (Prova) and appends each one the task
        /// list does not already contain, as judged by Informacao's equality. The result is a new
        /// collection built from the merged list.
        /// </summary>
        public async Task<ObservableCollection<Informacao>> BuscaAreaProfessor()
        {
            ObservableCollection<Informacao> listInformacao = new ObservableCollection<Informacao>();

            try
            {
                ObservableCollection<Informacao> listTarefas = new ObservableCollection<Informacao>();
                ObservableCollection<Informacao> listProvas = new ObservableCollection<Informacao>();
                string apiAdrress = API + "buscaAgenda";

                //Tarefas
                EnumeradoresApi.TipoInformacao tpI = EnumeradoresApi.TipoInformacao.Tarefa;
                ReqAgenda requisicao = new ReqAgenda
                {
                    TipoInformacao = tpI,
                    DataInicio = DateTime.Now,
                    DataFim = DateTime.Now,
                    IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    Token = Settings.Token,
                    idAluno = Settings.AlunoSelecionado.Id
                };
                string resposta = await Put(requisicao, apiAdrress, true);

                if (!String.IsNullOrEmpty(resposta))
                {
                    // A reply that deserializes to null makes the collection constructor throw,
                    // which ends in the catch block below.
                    listInformacao = new ObservableCollection<Informacao>(JsonConvert.DeserializeObject<List<Informacao>>(resposta));

                    string json = JsonConvert.SerializeObject(requisicao);
                }

                //Provas
                tpI = EnumeradoresApi.TipoInformacao.Prova;

                // This request carries no idAluno, unlike the task request above, so the tests are
                // not narrowed to the selected student on the request side.
                requisicao = new ReqAgenda
                {
                    TipoInformacao = tpI,
                    DataInicio = DateTime.Now,
                    DataFim = DateTime.Now,
                    IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    Token = Settings.Token
                };
                string respostaProvas = await Put(requisicao, apiAdrress, true);

                ObservableCollection<Informacao> informacaoProva = new ObservableCollection<Informacao>();
                if (!String.IsNullOrEmpty(respostaProvas))
                {
                    informacaoProva = new ObservableCollection<Informacao>(JsonConvert.DeserializeObject<List<Informacao>>(respostaProvas));
                    string json = JsonConvert.SerializeObject(requisicao);
                }

                foreach (Informacao infPr in informacaoProva)
                {
                    if (!listInformacao.Contains(infPr))
                    {
                        listInformacao.Add(infPr);
                    }
                }

                return new ObservableCollection<Informacao>(listInformacao);
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "buscaAgenda");
                // If the test call fails after the task reply was parsed, the tasks already loaded
                // are still returned.
                return listInformacao;
            }
        }

        public async Task BuscarInformacoes(DateTime dataInicio, DateTime dataFim, List<EnumeradoresApi.TipoInformacao> lstTipos = null, List<EnumeradoresApi.TipoStatusNotificacao> lstStatus = null)
        {
            try
            {
                ObservableCollection<Informacao> listInformacao = new ObservableCollection<Informacao>();
                string apiAdrress = API + "buscaAgenda";
                ReqAgenda requisicao = new ReqAgenda
                {
                    TipoInformacao = EnumeradoresApi.TipoInformacao.Todos,
                    DataInicio = dataInicio,
                    DataFim = dataFim,
                    IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    Token = Settings.Token,
                    idAluno = Settings.AlunoSelecionado.Id
                };

                string resposta = await Put(requisicao, apiAdrress, true);

                if (!String.IsNullOrEmpty(resposta))
                {
                    listInformacao = new ObservableCollection<Informacao>(JsonConvert.DeserializeObject<ObservableCollection<Informacao>>(resposta));
                    string json = JsonConvert.SerializeObject(requisicao);
                }

                // Cached items are tied to the student they were loaded for; when the selected
                // student has changed, items of the requested types are dropped before the merge,
                // so the list never mixes two students' entries of those types. A call without
                // types merges nothing, so it purges nothing and leaves the marker for the next one.
                if (alunoSelecionado != Settings.AlunoSelecionado && lstTipos != null)
                {
                    // Iterates over a ToList snapshot because removing from lstTodos while
                    // enumerating it directly would throw InvalidOperationException.
                    foreach (Informacao infAux in lstTodos.ToList())
                    {
                        foreach (EnumeradoresApi.TipoInformacao infAux2 in lstTipos)
                        {
                            if (infAux.Tipo == infAux2)
                            {
                                lstTodos.Remove(infAux);
                            }
                        }
                    }
                    // The marker moves to the new student only after the purge, and only on calls
                    // that passed types.
                    alunoSelecionado = Settings.AlunoSelecionado;
                }

                foreach (Informacao info in listInformacao)
                {
                    if (lstTipos != null)
                    {
                        // Items without an Id get one made of their type, start and title, so the
                        // Id lookup below tells them apart and the same item returned again is
                        // not added a second time.
                        if (info.Id == null)
                            info.Id = info.Tipo + ";" + info.DataHoraInicio.ToString("o") + ";" + info.Titulo;

                        if (lstTipos.Contains(info.Tipo))
                        {
                            // Linear scan of the snapshot for each incoming item. A duplicate Id
                            // inside the same reply is skipped too, because the first copy has
                            // already been added.
                            if (lstTodos.ToList().Find(j => j.Id == info.Id) == null)
                            {
                                lstTodos.Add(info);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "buscaAgenda");
            }
        }

        /// <summary>
        /// Builds the home feed. Five types come from today at midnight up to the same day of the
        /// next month, for example day 10 to day 10 of the following month. Publications for today
        /// only are then fetched through the per-type path.
        /// </summary>
        public async Task BuscarFeed()
        {
            try
            {
                DateTime de = DateTime.Now.Date;
                DateTime ate = de.AddMonths(1);

                List<EnumeradoresApi.TipoInformacao> lstTipos = new List<EnumeradoresApi.TipoInformacao>();
                lstTipos.Add(EnumeradoresApi.TipoInformacao.Aviso);
                lstTipos.Add(EnumeradoresApi.TipoInformacao.AtividadeExtracurricular);
                lstTipos.Add(EnumeradoresApi.TipoInformacao.Calendario);
                lstTipos.Add(EnumeradoresApi.TipoInformacao.AulaEad);
                lstTipos.Add(EnumeradoresApi.TipoInformacao.AulaPresencial);

                await BuscarInformacoes(de, ate, lstTipos);

                // Publicacao goes through BuscarInformacoesPorTipo. That path requests only this
                // type, adds what comes back without a type check and uses the separate student
                // marker.
                await BuscarInformacoesPorTipo(DateTime.Now.Date, DateTime.Now.Date, EnumeradoresApi.TipoInformacao.Publicacao);
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "BuscarFeed");
            }
        }

        /// <summary>
        /// Loads the month that contains data, padded by 15 days on each side so that leading and
        /// trailing days of neighbouring months also have items. For a June date, the month runs
        /// from June 1 to June 30 and the padded range from May 17 to July 15.
        /// </summary>
        public async Task BuscarInformacoesCalendario(DateTime data)
        {
            try
            {
                DateTime de = new DateTime(data.Year, data.Month, 1);
                // The last day of the month is the first day of the next month minus one day,
                // which handles months of 28 to 31 days.
                DateTime ate = de.AddMonths(1).AddDays(-1);

                de = de.AddDays(-15);
                ate = ate.AddDays(15);

                List<EnumeradoresApi.TipoInformacao> lstTipos = new List<EnumeradoresApi.TipoInformacao>();
                lstTipos.Add(EnumeradoresApi.TipoInformacao.Aviso);
                lstTipos.Add(EnumeradoresApi.TipoInformacao.AtividadeExtracurricular);
                lstTipos.Add(EnumeradoresApi.TipoInformacao.Calendario);
                lstTipos.Add(EnumeradoresApi.TipoInformacao.AulaEad);
                lstTipos.Add(EnumeradoresApi.TipoInformacao.AulaPresencial);
                lstTipos.Add(EnumeradoresApi.TipoInformacao.Financeiro);
                lstTipos.Add(EnumeradoresApi.TipoInformacao.Prova);
                lstTipos.Add(EnumeradoresApi.TipoInformacao.Tarefa);

                await BuscarInformacoes(de, ate, lstTipos);
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "BuscarInformacoesCalendario");
            }
        }

        public async Task BuscarInformacoesData(DateTime data, List<EnumeradoresApi.TipoInformacao> lstTipos = null)
        {
            try
            {
                // The same date is passed as both start and end.
                await BuscarInformacoes(data, data, lstTipos);
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "BuscarInformacoesData");
            }
        }

        /// <summary>
        /// Requests a single type for the range and adds every returned item whose Id is not
        /// already in lstTodos. No Id is built here, so among items with a null Id only the first
        /// one is kept: the lookup matches any existing entry whose Id is null. Nothing happens
        /// when Settings.Usuario is null.
        /// </summary>
        public async Task BuscarInformacoesPorTipo(DateTime dataInicio, DateTime dataFim, EnumeradoresApi.TipoInformacao tipo)
        {
            ObservableCollection<Informacao> listInformacao = new ObservableCollection<Informacao>();
            try
            {
                if (Settings.Usuario != null)
                {
                    string apiAdrress = API + "buscaAgenda";
                    ReqAgenda requisicao = new ReqAgenda
                    {
                        TipoInformacao = tipo,
                        DataInicio = dataInicio,
                        DataFim = dataFim,
                        IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                        Token = Settings.Token,
                        idAluno = Settings.AlunoSelecionado.Id
                    };

                    string resposta = await Put(requisicao, apiAdrress, true);

                    if (!String.IsNullOrEmpty(resposta))
                    {
                        listInformacao = new ObservableCollection<Informacao>(JsonConvert.DeserializeObject<ObservableCollection<Informacao>>(resposta));
                        string json = JsonConvert.SerializeObject(requisicao);
                    }

                    // On a student change, only entries of this type are removed before the merge.
                    // Entries of other types stay.
                    if (alunoSelecionadoAgen != Settings.AlunoSelecionado)
                    {
                        foreach (Informacao infAux in lstTodos.ToList())
                        {
                            if (infAux.Tipo == tipo)
                            {
                                lstTodos.Remove(infAux);
                            }
                        }
                        alunoSelecionadoAgen = Settings.AlunoSelecionado;
                    }

                    foreach (Informacao info in listInformacao)
                    {
                        if (lstTodos.ToList().Find(j => j.Id == info.Id) == null)
                        {
                            lstTodos.Add(info);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "buscaAgenda");
            }
        }

        /// <summary>
        /// Copies each pending-notification counter from buscaNotificacoesPendentes into Settings
        /// as a string. When the reply is empty, the values of a freshly constructed
        /// NotificacoesPendentes are written instead, so the stored counters are replaced either
        /// way.
        /// </summary>
        public async Task buscarNotificacoesPendentes()
        {
            try
            {
                if (Settings.Usuario != null)
                {
                    NotificacoesPendentes retorno = new NotificacoesPendentes();
                    NotificacoesPendentes pendentes = new NotificacoesPendentes();

                    string apiAdrress = API + "buscaNotificacoesPendentes";

                    ReqInformacaoAluno requisicao = new ReqInformacaoAluno
                    {
                        Token = Settings.Token,
                        IdAluno = Settings.AlunoSelecionado.Id,
                        IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id

                    };
                    string resposta = await Put(requisicao, apiAdrress, true);
                    if (!String.IsNullOrEmpty(resposta))
                    {
                        pendentes = JsonConvert.DeserializeObject<NotificacoesPendentes>(resposta);

                        string json = JsonConvert.SerializeObject(requisicao);
                    }

                    Settings.TotalNotificacoesAlertasNaoLidos = pendentes.Alertas.ToString();
                    Settings.TotalNotificacoesAvisosNaoLidos = pendentes.Avisos.ToString();
                    Settings.TotalNotificacoesDebitoDocumentos = pendentes.DebitoDocumentos.ToString();
                    Settings.TotalNotificacoesEventosNaoLidos = pendentes.Eventos.ToString();
                    Settings.TotalNotificacoesFinanceiro = pendentes.Financeiro.ToString();
                    Settings.TotalNotificacoesOcorrenciasNaoLidos = pendentes.Ocorrencias.ToString();
                    Settings.TotalNotificacoesPlanoEnsino = pendentes.PlanoEnsino.ToString();
                    Settings.TotalNotificacoesProfessorNaoLidos = pendentes.Professor.ToString();
                    Settings.TotalNotificacoesProvasNaoLidas = pendentes.Provas.ToString();
                    Settings.TotalNotificacoesVideoAulas = pendentes.VideoAulas.ToString();

                    //Totalizadores
                    Settings.TotalNotificacoesNaoLidas = pendentes.total.ToString();
                    Settings.TotalNotificacoesAgenda = pendentes.Agenda.ToString();
                    Settings.TotalNotificacoesComunicacao = pendentes.Comunicacao.ToString();
                    Settings.TotalNotificacoesAcademico = pendentes.Academico.ToString();
                    Settings.TotalNotificacoesAdministrativo = pendentes.Administrativo.ToString();

                    if (!String.IsNullOrEmpty(resposta))
                    {
                        retorno = JsonConvert.DeserializeObject<NotificacoesPendentes>(resposta);

                        string json = JsonConvert.SerializeObject(requisicao);
                    }
                }

            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "buscaNotificacoesPendentes");
            }
        }

        /// <summary>
        /// Returns the replies to a publication in ascending DataHoraResposta order. The result is
        /// an empty list when the reply is empty or the call fails.
        /// </summary>
        public async Task<List<PublicacaoResposta>> BuscarRespostasPublicacao(string pID)
        {
            List<PublicacaoResposta> retorno = new List<PublicacaoResposta>();

            try
            {
                string apiAdrress = API + "buscaRespostasPublicacao";

                ReqRespondePublicacao requisicao = new ReqRespondePublicacao
                {
                    Token = Settings.Token,
                    IdPublicacao = pID,
                    IdUsuario = Settings.Usuario.Id

                };
                string resposta = await Put(requisicao, apiAdrress, true);

                if (!String.IsNullOrEmpty(resposta))
                {
                    retorno = JsonConvert.DeserializeObject<List<PublicacaoResposta>>(resposta);
                    string json = JsonConvert.SerializeObject(requisicao);
                }
                retorno = retorno.OrderBy(x => x.DataHoraResposta).ToList();
                return retorno;
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "buscaRespostasPublicacao");
                return retorno;
            }


        }

        /// <summary>
        /// Reads the whole media stream into memory, sends it Base64-encoded to enviaArquivo and
        /// returns the decoded string reply, or "" when the reply is empty or the call fails.
        /// </summary>
        public async Task<string> enviaArquivo(Plugin.Media.Abstractions.MediaFile file, string nomeArquivo)
        {
            string retorno = "";
            try
            {
                string apiAdrress = API + "enviaArquivo";

                ReqArquivo requisicao = new ReqArquivo();
                requisicao.Token = Settings.Token;

                // The using declaration disposes the stream when the method ends.
                using var arquivo = file.GetStream();
                var b = new byte[arquivo.Length];
                arquivo.Read(b, 0, (int)arquivo.Length);

                // The extension is the text after the last dot, and the name is the file name
                // without its extension. "a.b.jpg" gives Nome "a.b" and Extensao "jpg". A name
                // with no dot, such as "arquivo", gives Extensao "arquivo".
                var extension = nomeArquivo.Split('.');

                requisicao.Arquivo = new Arquivo()
                {
                    Conteudo = Convert.ToBase64String(b),
                    Nome = System.IO.Path.GetFileNameWithoutExtension(nomeArquivo),
                    Extensao = extension.Last()
                };

                string resposta = await Put(requisicao, apiAdrress, true);

                if (!String.IsNullOrEmpty(resposta))
                {
                    retorno = JsonConvert.DeserializeObject<string>(resposta);
                    string json = JsonConvert.SerializeObject(requisicao);
                }


            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "respondePublicacao");
            }
            return retorno;
        }

        /// <summary>
        /// Returns the server's decoded answer ("OK" on success); empty string on failure, since
        /// the error is handled here and not rethrown.
        /// </summary>
        public async Task<string> EnviaRespostasPublicacao(string pID, string texto, List<Arquivo> arquivos)
        {

            try
            {
                string apiAdrress = API + "respondePublicacao";

                ReqRespondePublicacao requisicao = new ReqRespondePublicacao
                {
                    Token = Settings.Token,
                    IdPublicacao = pID,
                    IdUsuario = Settings.Usuario.Id,
                    Resposta = texto,
                    Arquivos = arquivos

                };
                // The reply is decoded with no emptiness check, unlike the other methods here.
                return JsonConvert.DeserializeObject<string>(await Put(requisicao, apiAdrress, true));



            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "respondePublicacao");
                return "";
            }


        }
    }
}
