using BriviNia.Core.Models;
using TorteLin.Services;
using TorteLin.Services.DataAcess;
using TorteLin.Views.Page.PopUp;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using static BriviNia.Core.EnumeradoresApi;

namespace TorteLin.ViewModels
{
    /// <summary>
    /// The home screen: students and periods (from BaseDataViewModel), the screen flags that show
    /// the menu tiles, the alerts and the timeline of the selected student.
    /// </summary>
    public class MenuPrincipalViewModel : BaseDataViewModel
    {
        public DisponibilidadeTelas TelasDisponiveis { get; set; }
        public ObservableCollection<Informacao> listAlertas { get; set; } = new ObservableCollection<Informacao>();
        public ObservableCollection<Informacao> listInformacao { get; set; } = new ObservableCollection<Informacao>();

        public async Task AtualizaIcones()
        {
            await Settings.IconesTela();
            TelasDisponiveis = Settings.TelasDisponiveis;
            NotifyPropertyChanged("TelasDisponiveis");
        }

        public async Task AtualizarDados()
        {
            var servico = new InformacoesDataAcessService();
            await servico.BuscarFeed();
            // Finance notices go with the alerts; a tap on one opens its charge.
            var alertas = new System.Collections.Generic.List<TipoInformacao> { TipoInformacao.Alerta, TipoInformacao.Financeiro };
            await servico.BuscarInformacoesData(DateTime.Now.Date, alertas);
            listAlertas = new ObservableCollection<Informacao>(servico.lstTodos.Where(i => alertas.Contains(i.Tipo)));
            listInformacao = new ObservableCollection<Informacao>(servico.lstTodos.Where(i => !alertas.Contains(i.Tipo)).OrderBy(i => i.DataHoraInicio));
            if (listInformacao.Count > 0)
                listInformacao.Last().IsLast = true;
            Settings.listaFeed = listInformacao;
            NotifyPropertyChanged("listAlertas");
            NotifyPropertyChanged("listInformacao");
        }

        public Task LinkReMatriculaAsync()
        {
            Application.Current.MainPage.Navigation.ShowPopup(new RematriculaPage());
            return Task.CompletedTask;
        }

        public async Task<string> DalsanoBibliotecaVirtual()
        {
            string login = Settings.AlunoSelecionado.Matricula.Trim('(', ')');
            // The service shows the error and rethrows it; the page opens nothing for null.
            try { return await new Services.DataAcess.Customers.DalsanoDataAcessService().DalsanoBibliotecaVirtual(login, Hash.CreateMD5Hash(login)); }
            catch (Exception) { return null; }
        }

        public async Task<string> DalsanoMinhaBiblioteca()
        {
            return await new Services.DataAcess.Customers.DalsanoDataAcessService().DalsanoMinhaBiblioteca();
        }
    }
}
