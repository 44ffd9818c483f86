/*
 * Loads notices for the logged-in user into bindable collections and toggles the empty-state and
 * list flags that views bind to. Each buscaInformacao overload asks InformacoesDataAcessService
 * for data and reads the results back from the service's lstTodos collection. It then sets each
 * item's date visibility and whether the user is the selected student, and reports the items as
 * received through AlteraStatus before calling notificaPagina. The live and recorded lesson
 * loaders follow the same pattern into InfoAula, with InformacaoAula filling display labels.
 * Because the properties are plain auto-properties, nothing reaches bound views until
 * notificaPagina raises the change notifications.
 */
using TorteLin.Helpers;
using TorteLin.Services;
using TorteLin.Services.DataAcess;
using TorteLin.Services.Mensagem;
using BriviNia.Core;
using static BriviNia.Core.EnumeradoresApi;
using BriviNia.Core.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media;
using Xamarin.Essentials;

namespace TorteLin.ViewModels
{
    public class ListaInformacaoViewModel : BaseViewModel
    {

        /// <summary>
        /// One service instance per view model; its lstTodos is read after every query below and
        /// replaced with an empty collection by limpaBusca and limpaBuscas.
        /// </summary>
        readonly InformacoesDataAcessService serviceInformacao = new InformacoesDataAcessService();

        #region Variáveis  
        /// <summary>
        /// Set only by the lesson loaders before their query; the list overloads use local dates
        /// instead.
        /// </summary>
        DateTime DataInicio;
        DateTime DataFim;
        /// <summary>
        /// Filled only by the overload that takes a ready-made list, and it accumulates across
        /// calls while limpaBusca is false.
        /// </summary>
        public List<Informacao> listInformacaoTodos { get; set; }

        public ObservableCollection<Informacao> listInformacao { get; set; }
        public bool notfoundIsVisible { get; set; } = false;
        public bool listaIsVisible { get; set; }
        public ObservableCollection<Informacao> InfoAula { get; set; }
        public List<Informacao> InfoAreaProfessor { get; set; }
        #endregion
        #region Construtor
        public ListaInformacaoViewModel()
        {
        }
        #endregion


        #region Buscar e Alterar Status
        /// <summary>
        /// Queries the default school period's full date range filtered by status. lstTipos is not
        /// passed to the query and only decides ordering: with exactly one type among
        /// CarenciaInformativos, AbaIntegrada or AbaPersonalizada the list is re-sorted by
        /// DataHoraInicio ascending, otherwise the service's order is kept.
        /// </summary>
        public async Task buscaInformacao(List<TipoStatusNotificacao> lstStatus,
            List<TipoInformacao> lstTipos = null, bool limpaBusca = true)
        {
            // With limpaBusca false the previous lstTodos is left in place when the query runs.
            if (limpaBusca)
                serviceInformacao.lstTodos = new ObservableCollection<Informacao>();

            var dataInicio = Settings.Usuario.PeriodoLetivoPadrao.DataInicio.Date;
            var dataFim = Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date;
            
            await serviceInformacao.BuscarInformacoes(dataInicio, dataFim, null, lstStatus);

            listInformacao = serviceInformacao.lstTodos;
            if (listInformacao.Count == 0)
            {
                notfoundIsVisible = true;
                listaIsVisible = false;
            }
            else
            {
                notfoundIsVisible = false;
                listaIsVisible = true;
                foreach (var info in listInformacao)
                {
                    // True when a formatted date exists, as in the date-range overload below.
                    info.DataVisivel = (info.DataHoraFormatada != "");
                    // EhAluno is true when the logged-in user's Id equals the selected student's
                    // Id.
                    info.EhAluno = Settings.Usuario.Id == Settings.AlunoSelecionado.Id;
                }
            }

            // Runs even on an empty list, and before the re-sort, so it receives the service's own
            // collection.
            await AlteraStatus.alteraStatusPublicacao(listInformacao,TipoStatusNotificacao.Recebido);
            if (lstTipos != null && lstTipos.Count == 1)
            {
                switch(lstTipos[0])
                {
                    case TipoInformacao.CarenciaInformativos:
                    case TipoInformacao.AbaIntegrada:
                    case TipoInformacao.AbaPersonalizada:
                        // Builds a new collection, so from here listInformacao no longer refers to
                        // serviceInformacao.lstTodos.
                        listInformacao = new ObservableCollection<Informacao>(listInformacao.OrderBy(p => p.DataHoraInicio).ToList());
                        break;
                }
            }

            notificaPagina();
        }

        /// <summary>
        /// Queries an explicit date range. When both dates fall on the same calendar day, with time
        /// ignored, the single-day query is used; otherwise the range query runs with lstTipos and
        /// no status filter. Non-empty results are sorted with the latest start first.
        /// </summary>
        public async Task buscaInformacao(DateTime dataInicio, DateTime dataFim, 
            List<TipoInformacao> lstTipos = null, bool limpaBusca = true)
        {
            if (limpaBusca)
                serviceInformacao.lstTodos = new ObservableCollection<Informacao>();

            if (dataInicio.Date == dataFim.Date)
            {
                await serviceInformacao.BuscarInformacoesData(dataInicio, lstTipos);
                listInformacao = serviceInformacao.lstTodos;
            }
            else
            {
                await serviceInformacao.BuscarInformacoes(dataInicio, dataFim, lstTipos, null);
                listInformacao = serviceInformacao.lstTodos;
            }

            if (listInformacao.Count == 0)
            {
                notfoundIsVisible = true;
                listaIsVisible = false;
            }
            else
            {
                notfoundIsVisible = false;
                listaIsVisible = true;
                listInformacao = new ObservableCollection<Informacao>(listInformacao.OrderByDescending(p => p.DataHoraInicio).ToList());

                foreach (var info in listInformacao)
                {
                    info.DataVisivel = (info.DataHoraFormatada != "");
                    info.EhAluno = Settings.Usuario.Id == Settings.AlunoSelecionado.Id;
                }
            }
            await AlteraStatus.alteraStatusPublicacao(listInformacao, TipoStatusNotificacao.Recebido);
            notificaPagina();

        }

        /// <summary>
        /// Queries one information type over a range. Passing mostrar as false forces the not-found
        /// state even when items came back, but those items are still marked received and sorted.
        /// </summary>
        public async Task buscaInformacao(DateTime dataInicio, DateTime dataFim, TipoInformacao Tipo, bool mostrar = true)
        {
            await serviceInformacao.BuscarInformacoesPorTipo(dataInicio, dataFim, Tipo);
            listInformacao = serviceInformacao.lstTodos;
            if (listInformacao.Count == 0 || !mostrar)
            {
                notfoundIsVisible = true;
                listaIsVisible = false;
            }
            else
            {
                notfoundIsVisible = false;
                listaIsVisible = true;
                foreach (var info in listInformacao)
                {
                    info.DataVisivel = (info.DataHoraFormatada != "");
                    info.EhAluno = Settings.Usuario.Id == Settings.AlunoSelecionado.Id;
                }
            }
            await AlteraStatus.alteraStatusPublicacao(listInformacao, TipoStatusNotificacao.Recebido);
            // Sorting comes after the status update, so the status call receives the unsorted
            // service collection.
            listInformacao = new ObservableCollection<Informacao>(listInformacao.OrderBy(p => p.DataHoraInicio).ToList());
            notificaPagina();
        }

        /// <summary>
        /// Shows a caller-supplied list without querying. Only items with an empty formatted date
        /// get DataVisivel set to false; the others keep their current value. The received-status
        /// update is skipped when the list is empty.
        /// </summary>
        public async Task buscaInformacao(ObservableCollection<Informacao> lista, bool limpaBusca = true)
        {
            if (limpaBusca)
                listInformacaoTodos = new List<Informacao>();

            listInformacao = lista;
            listInformacaoTodos.AddRange(lista);
            if (listInformacao.Count == 0)
            {
                notfoundIsVisible = true;
                listaIsVisible = false;
            }
            else
            {
                notfoundIsVisible = false;
                listaIsVisible = true;
                foreach (var notificacao in listInformacao)
                {
                    if (notificacao.DataHoraFormatada == "")
                        notificacao.DataVisivel = false;
                }
                await AlteraStatus.alteraStatusPublicacao(listInformacao, TipoStatusNotificacao.Recebido);
            }
            notificaPagina();
        }

        /// <summary>
        /// Raises no notification, so bound views see the empty lists only after the next
        /// notificaPagina.
        /// </summary>
        public void limpaBuscas()
        {
            serviceInformacao.lstTodos = new ObservableCollection<Informacao>();
            listInformacao = new ObservableCollection<Informacao>();
        }
        #endregion


        #region InformaçõesHome
        /// <summary>
        /// Loads Aula_Zoom items with both dates set to DateTime.MinValue. It labels them through
        /// InformacaoAula and marks them received, then orders them by Tipo descending and by
        /// DataHoraInicio ascending within each type.
        /// </summary>
        public async Task buscaInformacaoAulaAoVivo()
        {
            // Buscar toda a lista de aula ao vivo
            DataInicio = DateTime.MinValue;
            DataFim = DateTime.MinValue;

            await serviceInformacao.BuscarInformacoesPorTipo(DataInicio, DataFim, TipoInformacao.Aula_Zoom);
            InfoAula = serviceInformacao.lstTodos;
            await InformacaoAula(InfoAula);

            await AlteraStatus.alteraStatusPublicacao(InfoAula, TipoStatusNotificacao.Recebido);

            InfoAula = new ObservableCollection<Informacao>(InfoAula.OrderByDescending(p => p.Tipo).ThenBy(p => p.DataHoraInicio).ToList());
            notificaPagina();
        }

        /// <summary>
        /// Same flow as the live loader, but for Video_Aula with both dates set to today's date.
        /// </summary>
        public async Task buscaInformacaoAulaGravada()
        {
            DataInicio = DateTime.Today.Date;
            DataFim = DataInicio;
            // Buscar toda a lista de aula gravada
            await serviceInformacao.BuscarInformacoesPorTipo(DataInicio, DataFim, TipoInformacao.Video_Aula);
            InfoAula = serviceInformacao.lstTodos;
            await InformacaoAula(InfoAula);

            await AlteraStatus.alteraStatusPublicacao(InfoAula, TipoStatusNotificacao.Recebido);

            InfoAula = new ObservableCollection<Informacao>(InfoAula.OrderByDescending(p => p.Tipo).ThenBy(p => p.DataHoraInicio).ToList());
            notificaPagina();
        }

        /// <summary>
        /// Sets display fields on each lesson in place and toggles only notfoundIsVisible, leaving
        /// listaIsVisible as it was. Any type other than Aula_Zoom gets the recorded-lesson label.
        /// </summary>
        private async Task InformacaoAula(ObservableCollection<Informacao> InfoAula)
        {
            if (InfoAula.Count > 0)
            {
                notfoundIsVisible = false;
                foreach (var video in InfoAula)
                {
                    if (video.Tipo == TipoInformacao.Aula_Zoom)
                    {
                        video.NomeTipo = "Aula Ao Vivo";
                    }
                    else
                    {
                        video.NomeTipo = "Aula Gravada";
                    }
                    // Only live lessons whose start time has passed get the started notice; other
                    // items keep whatever AulaComecou they already had.
                    if (video.DataHoraInicio < DateTime.Now && video.Tipo == TipoInformacao.Aula_Zoom)
                    {
                        video.AulaComecou = "(Aula já se iniciou!)";
                    }
                    if (video.ListaArquivos.Count > 0)
                    {
                        video.ArquivosVisiveis = true;
                    }
                    else
                    {
                        video.ArquivosVisiveis = false;
                    }
                }
            }
            else
            {
                notfoundIsVisible = true;
            }
        }


        #endregion

        #region InformaçõesAreaProfessor

        /// <summary>
        /// Stores the given list as is and raises a notification for InfoAreaProfessor alone.
        /// </summary>
        public async Task InformacaoAreaProfessorDetalhe(List<Informacao> lstInformacoes, string Titulo)
        {
            InfoAreaProfessor = lstInformacoes;
            NotifyPropertyChanged("InfoAreaProfessor");
        }

        #endregion

        /// <summary>
        /// InfoAreaProfessor is not in this set; its own method notifies it.
        /// </summary>
        public void notificaPagina()
        {
            NotifyPropertyChanged("listInformacaoTodos");
            NotifyPropertyChanged("listInformacao");
            NotifyPropertyChanged("notfoundIsVisible");
            NotifyPropertyChanged("listaIsVisible");
            NotifyPropertyChanged("InfoAula");
        }
    }
}
