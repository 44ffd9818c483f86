/*
 * Fetches data about the user's students from the web API and returns it as model objects. Each
 * method builds a request from values held in Settings and calls the HTTP helpers of
 * DataAccessBase. BuscarAlunos loads the student list, sorts it and marks students that share a
 * name, then stores it back into Settings.listaAlunos. TelasDisponiveis sends course details only
 * when a student is selected. A failure inside a method's try block is reported through
 * trataErros, and the method then returns its default value instead of throwing.
 */
using BriviNia.Core;
using BriviNia.Core.Models;
using TorteLin.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorteLin.Services.DataAcess
{
    public class AlunosDataAcessService : DataAccessBase
    {
        /// <summary>
        /// Returns the students sorted by name, with OrdemAlunoApp set to each one's position. An
        /// empty or null reply falls back to Settings.AlunoSelecionado alone. A reply with no
        /// students clears the user and the cached list.
        /// </summary>
        public async Task<ObservableCollection<Aluno>> BuscarAlunos(bool incluirTODOS)
        {
            ObservableCollection<Aluno> retorno = new ObservableCollection<Aluno>();

            try
            {
                string apiAdrress = API + @"buscaAlunosUsuario";
                ReqPeriodoLetivo requisicao = new ReqPeriodoLetivo
                {
                    Token = Settings.Token,
                    IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                };
                // Put returns null when the connection fails or the body reports a timeout, and it
                // has already shown the connection alert by then.
                var response = await Put(requisicao, apiAdrress);

                // A reply equal to the JSON string "aluno bloqueado" (quotes included) logs the
                // user out and opens the login page. The code then falls through to the sorting
                // below with an empty list, so an empty collection is stored and returned.
                if (response == "\"aluno bloqueado\"")
                {
                    await Application.Current.MainPage.DisplayAlert("Alerta","Não há nenhum aluno ativo para este usuário!!","OK");
                    Settings.Deslogar();
                    await App.Instance.ClearNavigationAndGoToPage(new LoginPage(App.Instance.paginaPrincipal));
                }
                else
                {
                    if (response == null || (response == ""))
                    {
                        retorno.Add(Settings.AlunoSelecionado);
                    }
                    else
                    {
                        retorno = new ObservableCollection<Aluno>(Newtonsoft.Json.JsonConvert.DeserializeObject<ObservableCollection<Aluno>>(response));
                    }

                    // Reached when the server sent an empty JSON array. The method returns before
                    // the loop, so Settings.listaAlunos is cleared instead of being replaced.
                    if (retorno.Count == 0)
                    {
                        Settings.Usuario = null;
                        Settings.listaAlunos.Clear();
                        return retorno;
                    }

                }

                var ordem = 0;

                // OrderBy is stable, so students with equal names keep their server order and the
                // order numbers assigned below.
                var listaOrdenada = new ObservableCollection<Aluno>(retorno.OrderBy(p => p.Nome));

                foreach (Aluno aluno in listaOrdenada)
                {
                    // Example: students named Ana, Bia and Caio get 0, 1 and 2.
                    aluno.OrdemAlunoApp = ordem;
                    ordem++;

                    if (aluno.Foto == null || (aluno.Foto == ""))
                    {
                        aluno.Foto = "profile.png";
                    }

                    // Compares each student with every entry, including itself. A self-match never
                    // sets a flag because the ids are equal. Example: two students named João in
                    // units 1 and 2 both get NomeUnidadeVisible. IdUnidadexTipoCurso is checked
                    // the same way for NomeTipoCursoVisible. Flags are only ever set to true here,
                    // never reset.
                    foreach (Aluno aln in listaOrdenada)
                    {

                        if (aluno.Nome == aln.Nome && (aln.IdUnidade != aluno.IdUnidade))
                        {
                            aluno.NomeUnidadeVisible = true;
                        }

                        if (aluno.Nome == aln.Nome && (aln.IdUnidadexTipoCurso != aluno.IdUnidadexTipoCurso))
                        {
                            aluno.NomeTipoCursoVisible = true;
                        }
                    }
                }

                // The sorted collection becomes the app-wide cache read through
                // Settings.listaAlunos.
                Settings.listaAlunos = listaOrdenada;
                return listaOrdenada;
            }
            catch (Exception ex)
            {
                // Tratar is not awaited, so retorno returns as built so far while the alert may
                // still be open.
                trataErros.Tratar(ex.Message, ex.HResult, "buscaAlunosUsuario");
                return retorno;
            }
        }
        /// <summary>
        /// Returns the MatriculaOnline list for the user's default period. The list is empty when
        /// the reply is empty or null, or when an error is reported.
        /// </summary>
        public async Task<List<MatriculaOnline>> buscaRenovacaoMatricula()
        {
            List<MatriculaOnline> retorno = new List<MatriculaOnline>();

            try
            {
                string apiAdrress = API + @"buscaRenovacaoMatricula";
                BriviNia.Core.ReqBuscaRenovacaoMatricula requisicao = new BriviNia.Core.ReqBuscaRenovacaoMatricula()
                {
                    Token = Settings.Token,
                    IDUsuarioWebApi = Settings.Usuario.Id,
                    IDPeriodoLetivoPadrao = Settings.Usuario.PeriodoLetivoPadrao.Id
                };
                var responseAPI = await Put(requisicao, apiAdrress);

                if (!string.IsNullOrEmpty(responseAPI))
                {
                    retorno = Newtonsoft.Json.JsonConvert.DeserializeObject<List<MatriculaOnline>>(responseAPI);
                    var requisicaoJson = Newtonsoft.Json.JsonConvert.SerializeObject(requisicao);
                }
            }
            catch (Exception ex)
            {
                trataErros.Tratar(ex.Message, ex.HResult, "buscaRenovacaoMatricula");
            }

            return retorno;
        }
        /// <summary>
        /// Unlike the PUT calls, this one uses GET with the token and IdMatricula escaped into the
        /// query string. GetAsync throws on a non-success status, and that lands in the catch
        /// below. So the result is null both on error and on an empty reply.
        /// </summary>
        public async Task<RematriculaDalsano> RematriculaDalsanoV2()
        {
            RematriculaDalsano retorno = null;

            try
            {
                string apiAdrress = API + @"liberadaRematriculaDalsanoV2";
                // Uri.EscapeDataString throws on a null argument, so a missing token or
                // IdMatricula takes the error path.
                string queryParams = "?Token=" + Uri.EscapeDataString(Settings.Token) + "&idMatricula=" + Uri.EscapeDataString(Settings.AlunoSelecionado.IdMatricula);
                var responseAPI = await GetAsync(apiAdrress + queryParams);

                if (!string.IsNullOrEmpty(responseAPI))
                {
                    retorno = Newtonsoft.Json.JsonConvert.DeserializeObject<RematriculaDalsano>(responseAPI);
                }
            }
            catch (Exception ex)
            {
                trataErros.Tratar(ex.Message, ex.HResult, "liberadaRematriculaDalsanoV2");

            }

            return retorno;
        }

        /// <summary>
        /// Returns a new, default DisponibilidadeTelas when the reply is empty or an error is
        /// reported.
        /// </summary>
        public async Task<DisponibilidadeTelas> TelasDisponiveis()
        {
            BriviNia.Core.Models.DisponibilidadeTelas retorno = new BriviNia.Core.Models.DisponibilidadeTelas();

            try
            {
                string apiAdrress = API + @"TelasDisponiveis";

                BriviNia.Core.Models.ReqDisponibilidadeTelas requisicao;

                if (Settings.AlunoSelecionado != null)
                {

                    // Must finish first because the request reads Settings.MatriculaOnlineDalsano
                    // right after.
                    await Settings.MatriculasOnlineDalsano();

                    // Takes the first user type and the first series of the course. If either list
                    // is empty, the index throws and the call ends in the error path.
                    requisicao = new BriviNia.Core.Models.ReqDisponibilidadeTelas()
                    {
                        Cliente = "YOUR_CLIENT_ID",
                        TipoUsuario = Settings.Usuario.PeriodoLetivoPadrao.TiposUsuario[0].TipoUsuario,
                        OrdemCurso = Settings.AlunoSelecionado.Curso.Ordem,
                        OrdemSerie = Settings.AlunoSelecionado.Curso.Series[0].Ordem,
                        NomeTipoCurso = Settings.AlunoSelecionado.NomeTipoCurso,
                        AbreviaturaCurso = Settings.AlunoSelecionado.Curso.Abreviatura,
                        MatriculaOnlineNovatos = Settings.MatriculaOnlineDalsano.TipoSistemaMatricula,
                        ReMatriculaSituacao = Settings.MatriculaOnlineDalsano.Situacao

                    };
                }
                else
                {
                    // Without a selected student, only the client field is sent.
                    requisicao = new BriviNia.Core.Models.ReqDisponibilidadeTelas()
                    {
                        Cliente = "YOUR_CLIENT_ID"
                    };
                }



                var responseAPI = await Put(requisicao, apiAdrress);

                if (!string.IsNullOrEmpty(responseAPI))
                {
                    retorno = Newtonsoft.Json.JsonConvert.DeserializeObject<BriviNia.Core.Models.DisponibilidadeTelas>(responseAPI);
                    var requisicaoJson = Newtonsoft.Json.JsonConvert.SerializeObject(requisicao);
                }
            }
            catch (Exception ex)
            {
                trataErros.Tratar(ex.Message, ex.HResult, "TelasDisponiveis");

            }

            return retorno;
        }
    }
}
