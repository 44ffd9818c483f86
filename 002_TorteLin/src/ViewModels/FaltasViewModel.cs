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
    //Classe responsavel pelo funcionamento da pagina de faltas.
    //Esta classe extende de Base ViewModel e não é herdada pela pagina da view.
    public class FaltasViewModel : BaseViewModel
    {
        #region Variaveis
        public ObservableCollection<Ocorrencia> listFaltas { get; set; }//lista de faltas para exibição no listview da view
        public List<ObservableGroupCollection<string, FrequenciaAluno>> DadosAgrupados { get; set; }
        public bool notfoundIsVisible { get; set; } //indica se esta visivel ou não o botão de nada encontrado
        public bool listaIsVisible { get; set; } //indica se esta visivel ou não a lista de faltas
        private readonly DiaAlunoDataAcessService serviceOcorrencia = new DiaAlunoDataAcessService();//serviço que dara acesso ao dataacess de diaaluno
        #endregion
        #region Construtores
        //construtor vazio da classe
        public FaltasViewModel()
        {

        }
        #endregion
        #region Metodos
        /// <summary>
        /// Metodo responsavel por acessar na cloud através do dataacess as faltas do aluno na data do periodo letivo padrão.
        /// Caso veja populada preenche a lista a ser exibida na view.
        /// </summary>
        /// <returns></returns>
        public async Task buscaFaltas()
        {
            DateTime dataInicial = Settings.Usuario.PeriodoLetivoPadrao.DataInicio.Date;
            DateTime dataFinal = DateTime.Today.Date;
            string aluno = Settings.AlunoSelecionado.Id;
            listFaltas = new ObservableCollection<Ocorrencia>();
            List<string> tiponota = new List<string>();
            tiponota.Add("Frequencia");
            //busca, trata e ordena a lista resultante
            List<Ocorrencia> consulta = new List<Ocorrencia>(await serviceOcorrencia.BuscarDiaAluno(aluno, dataInicial, dataFinal, tiponota));
            consulta = consulta.OrderByDescending(p => p.DataHora).ToList();
			//caso a lista veja com 0 registros exibe a mensagem de lista vazia.
			if (!consulta.Any(p=> p.NomeTipo == "Faltas"))
            {
                notfoundIsVisible = true;
                listaIsVisible = false;
            }
            else
            {
				//caso venha populada
				//percorre cada item adcionando na lista.
				listFaltas = new ObservableCollection<Ocorrencia>(consulta.Where(f => f.NomeTipo == "Faltas").Distinct().ToList());
                foreach (var falta in listFaltas)
                {
                    // Writes the formatted date onto the service objects themselves, in the
                    // current culture's short date format.
                    falta.DataFormatada = falta.DataHora.Date.ToShortDateString();
                }
                notfoundIsVisible = false;
                listaIsVisible = true;
            }
            //notifica as alterações realizadas para a view
            NotifyPropertyChanged("notfoundIsVisible");
            NotifyPropertyChanged("listaIsVisible");
            NotifyPropertyChanged("listFaltas");
        }
        #endregion
    }

    
}
