/*
 * Loads the student's pending document debts from the document service into a bindable list and
 * switches between the list and the not-found view, notifying the view of the list and both
 * visibility flags.
 */
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
	class DocumentosPendentesViewModel : BaseViewModel
    {
        public ObservableCollection<DebitoDocumento> listPendentes { get; set; }
		public bool notfoundIsVisible { get; set; }
		public bool listaIsVisible { get; set; }
		public string dataFomatada { get; set; }
		private readonly DocumentoAcessServices serviceDocumento = new DocumentoAcessServices();

		public DocumentosPendentesViewModel()
		{
			string alunoSelecionado = Settings.AlunoSelecionado.Id;
		}
		public async Task carregaDocumentosPendentes()
		{
			ObservableCollection<DebitoDocumento> consulta = await serviceDocumento.buscaDebitosDocumentos(false);
			listPendentes = new ObservableCollection<DebitoDocumento>(consulta);
			// An empty result shows only the not-found view.
			if(listPendentes.Count == 0)
			{
				notfoundIsVisible = true;
				listaIsVisible = false;
			}else
			{
				foreach (var item in listPendentes)
				{
					// Each pass overwrites dataFomatada, so after the loop it holds the promise
					// date of the last item in short date form.
					dataFomatada = item.DataPromessaDebito.ToShortDateString(); 
				}
				notfoundIsVisible = false;
				listaIsVisible = true;
			}
			NotifyPropertyChanged("listaIsVisible");
			NotifyPropertyChanged("listPendentes");
			NotifyPropertyChanged("notfoundIsVisible");
		}
	}
}
