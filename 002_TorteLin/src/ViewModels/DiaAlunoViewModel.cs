using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
    //Classe responsavel pelo funcionamento da pagina que exibe o diario no app.
    //Extende de Base ViewModel e não é mais herdada pela pagina da view.
    public class DiaAlunoViewModel : BaseViewModel
    {
        #region Variaveis
        public ObservableCollection<Ocorrencia> listFaltas { get; set; } //lista de faltas 
        public ObservableCollection<FrequenciaAluno> listFrequencia { get; set; } //lista de frequencias 
        public List<ObservableGroupCollection<string, FrequenciaAluno>> DadosAgrupados { get; set; } //lista de frequencias agrupada para exibição na view
        public bool notfoundIsVisible { get; set; } //indica se esta visivel ou não o botão de nada encontrado
        public bool listaIsVisible { get; set; } //indica se esta visivel a lista de frequencias
        private readonly DiaAlunoDataAcessService serviceOcorrencia = new DiaAlunoDataAcessService(); //serviço que dara acesso ao dataacess de dia aluno
        #endregion
        #region Construtores
        //construtor vazio da classe 
        public DiaAlunoViewModel()
        {

        }
        #endregion
        #region Metodos
        /// <summary>
        /// Metodo responsavel por buscar e agrupar os dias do aluno na data do periodo letivo atual 
        /// utilizando os serviços da classe dataacess de diaaluno que busca no cloud.
        /// </summary>
        /// <returns></returns>
        public async Task buscaDiaAluno()
        {
            DateTime dataInicial = Settings.Usuario.PeriodoLetivoPadrao.DataInicio.Date;
            DateTime dataFinal = DateTime.Today.Date;
            string aluno = Settings.AlunoSelecionado.Id;
            listFaltas = new ObservableCollection<Ocorrencia>();
            listFrequencia = new ObservableCollection<FrequenciaAluno>();
            List<string> tiponota = new List<string>();
            // Only records of type "Frequencia" are requested; the entry/exit rows are then picked
            // out by NomeTipo below.
            tiponota.Add("Frequencia");
            //efetua a busca das frequencias utilizando os serviços do back enviando os parametros de aluno e data.
            List<Ocorrencia> listaOcorrencia = new List<Ocorrencia>(await serviceOcorrencia.BuscarDiaAluno(aluno, dataInicial, dataFinal, tiponota));
            //ordena a lista obtida
            listaOcorrencia = listaOcorrencia.OrderByDescending(p => p.DataHora).ToList();
            //verifica se a lista veio preenchida, caso não exiba a mensagem
            if (!listaOcorrencia.Any(p => p.NomeTipo == "Entrada/Saída"))
            {
                listaIsVisible = false;
                notfoundIsVisible = true;
            }
            else
            {
                //se veio preenchida, converte para a classe de frequencia com data formatada e adciona as classes do viewmodel montadas
                foreach (var frequencia in listaOcorrencia)
                {
                    if(frequencia.NomeTipo == "Entrada/Saída")
                    {
                        notfoundIsVisible = false;
                        FrequenciaAluno tmpFrequencia = new FrequenciaAluno();
                        tmpFrequencia.dataFrequencia = frequencia.DataHora.Date;
                        tmpFrequencia.dataHoraFrequencia = frequencia.DataHora;
                        // Any description other than "ENTRADA", in any letter case, counts as an
                        // exit.
                        if (frequencia.Descricao.ToUpper() == "ENTRADA")
                        {
                            tmpFrequencia.ehEntrada = true;
                        }
                        else
                        {
                            tmpFrequencia.ehEntrada = false;
                        }
                        listFrequencia.Add(tmpFrequencia);
                    }
                }
                //monta a lista a ser exibida utilizando a classe de agrupamento para o uso do componente listview
                DadosAgrupados = listFrequencia.OrderByDescending(p => p.dataFrequencia).ThenBy(p => p.dataHoraFrequencia).GroupBy(p => p.dataFrequenciaFormatada).Select(p => new ObservableGroupCollection<string, FrequenciaAluno>(p)).ToList();
                listaIsVisible = true;
            }
            //notifica as alterações na View
            NotifyPropertyChanged("notfoundIsVisible");
            NotifyPropertyChanged("listaIsVisible");
            // listFrequencia is not notified; the view binds to the grouped data.
            NotifyPropertyChanged("DadosAgrupados");
        }

        #endregion
    }
    //classe de frequencia que não altera o funcionamento atual do aplicativo, afim de padronizar para o agrupamento utilizado no diario.
    public class FrequenciaAluno
    {
        public DateTime dataFrequencia { get; set; }
        public DateTime dataHoraFrequencia { get; set; }
        public bool ehEntrada { get; set; }
        public string dataFrequenciaFormatada { get { return obtemDataFormatada(); } }//exibe data formatada
        public string horaFrequenciaFormatada { get { return obtemHoraFrequenciaFormatada(); } }//exibe hora formatada
        public bool entrada { get { return obtemEhEntrada(); } }//indica se é entrada
        public bool saida { get { return obtemEhSaida(); } }//indica se é saida
        /// <summary>
        /// metodo que retorna se é entrada ou não
        /// </summary>
        /// <returns></returns>
        private bool obtemEhEntrada()
        {
            return ehEntrada;
        }
        /// <summary>
        /// metodo que retorna se é saida ou não
        /// </summary>
        /// <returns></returns>
        private bool obtemEhSaida()
        {
            return !ehEntrada;
        }
        /// <summary>
        /// metodo que retorna a data formatada.
        /// </summary>
        /// <returns></returns>
        private string obtemDataFormatada()
        {
            // Fixed pattern, so this text is also a stable grouping key across cultures.
            return dataFrequencia.ToString("dd/MM/yyyy");
        }
        /// <summary>
        /// metodo que retorna a hora formatada.
        /// </summary>
        /// <returns></returns>
        private string obtemHoraFrequenciaFormatada()
        {
            return dataHoraFrequencia.ToString("HH:mm:ss");
        }
    }
    //Classe responsavel pelo agrupamento de frequencias formatadas e ordenadas utilizadas na classe DIA ALUNO
    public class ObservableGroupCollection<S, T> : ObservableCollection<T>
    {
        private readonly S _key;

        public ObservableGroupCollection(IGrouping<S, T> group) : base(group)
        {
            _key = group.Key;
        }

        public S Key
        {
            get { return _key; }
        }
    }
}
