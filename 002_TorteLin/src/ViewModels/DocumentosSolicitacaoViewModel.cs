using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using TorteLin.CustomControls;

namespace TorteLin.ViewModels
{
	/// <summary>
	/// Sends document requests and lists the requests still open, newest first.
	/// </summary>
	public class DocumentosSolicitacaoViewModel : BaseViewModel
    {
        #region Variaveis
        public ObservableCollection<documentosPendentes> listPendentes { get; set; }
        DocumentoAcessServices servicoDocumento = new DocumentoAcessServices();
        public bool listaIsVisible { get; set; }
        public string textoBotao { get; set; }
        #endregion
        #region Construtores
        public DocumentosSolicitacaoViewModel()
        {
            string alunoSelecionado = Settings.AlunoSelecionado.Id;
            listaIsVisible = false;
            textoBotao = "Solicitar";
        }
        #endregion
        /// <summary>
        /// Metodos
        /// </summary>
        /// Metodo que envia a solicitação do documento selecionado pelo aluno descricaodocumento para o servidor
        /// e retorna se foi efetuado com sucesso ou não.
        /// <param name="descricaoDocumento">descricao do documento a ser solicitado</param>
        /// <returns></returns>
        public async Task solicitaDocumento(string descricaoDocumento)
        {
            textoBotao = "Solicitando...";
            NotifyPropertyChanged("textoBotao");
            string retorno = await servicoDocumento.solicitaDocumento(descricaoDocumento);
            // Only the service's exact "OK" reply is reworded; anything else it returns is shown
            // to the user as it is.
            if (retorno == "OK")
            {
                retorno = "Documento solicitado com sucesso.";
            }
            // textoBotao stays "Solicitando..." after this; it returns to "Solicitar" only when
            // verificaDocumentos runs.
            Xamarin.Forms.DependencyService.Get<IMessage>().ShortAlert(retorno);
            
        }
        /// <summary>
        /// Metodo que verifica na cloud se existe alguma solicitação pendente de documento, para exibir a tela na home page e caso exista
        /// alguma exibe o bigstring que indica a solicitação com a data da mesma
        /// </summary>
        /// <returns></returns>
        public async Task verificaDocumentos()
        {
            textoBotao = "Solicitar";
            NotifyPropertyChanged("textoBotao");
            string alunoSelecionado = Settings.AlunoSelecionado.Id;
            ObservableCollection<DebitoDocumento> consulta = new ObservableCollection<DebitoDocumento>(await servicoDocumento.buscaDebitosDocumentos(true));
            if (consulta.Count == 0)
            {
                // listPendentes keeps its previous contents when the result is empty, and only the
                // visibility flag hides them.
                listaIsVisible = false;
            }else
            {
                consulta = new ObservableCollection<DebitoDocumento>(consulta.OrderByDescending(l => l.DataCriacaoDebito).ToList());
                listPendentes = new ObservableCollection<documentosPendentes>();
                foreach (DebitoDocumento item in consulta)
                {
                    documentosPendentes tmp = new documentosPendentes();
                    tmp.DataCriacaoDebito = item.DataCriacaoDebito;
                    tmp.DataPromessaDebito = item.DataPromessaDebito;
                    tmp.DescricaoDebito = item.DescricaoDebito;
                    tmp.IdDebito = item.IdDebito;
                    tmp.IdMatriculaxDebito = item.IdMatriculaxDebito;
                    tmp.QuantidadeDebito = item.QuantidadeDebito;
                    tmp.TipoDebito = item.TipoDebito;
                    // Dates with a year of 1900 or earlier are treated as unset and keep the "---"
                    // placeholder from the constructor.
                    if (item.DataCriacaoDebito.Year > 1900)
                    {
                        tmp.dataFormatadaSolicitado = item.DataCriacaoDebito.ToShortDateString();
                    }
                    if (item.DataPromessaDebito.Year > 1900)
                    {
                        tmp.dataFormatadaPromessa = item.DataPromessaDebito.ToShortDateString();
                    }
                    
                    listPendentes.Add(tmp);
                }
                listaIsVisible = true;                
            }
            NotifyPropertyChanged("listaIsVisible");
            NotifyPropertyChanged("listPendentes");
        }
        /// <summary>
        /// classe complementar de documento para formatar a data apropriadamente sem afetar a classe principal da entity.
        /// </summary>
        public class documentosPendentes : DebitoDocumento
        {
            public string dataFormatadaSolicitado { get; set; }
            public string dataFormatadaPromessa { get; set; }

            public documentosPendentes()
            {
                // The placeholder stays unless a real date, after 1900, replaces it.
                dataFormatadaSolicitado = "---";
                dataFormatadaPromessa = "---";
            }

		}
	}
}
