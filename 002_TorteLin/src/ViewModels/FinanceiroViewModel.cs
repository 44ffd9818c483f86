/*
 * Loads a student's financial entries, groups them by academic period for display, and exposes
 * actions on a single entry: copying its payment line, downloading its boleto and requesting a
 * payment declaration link. carregaFinanceiro fills listFinanceiro and PeriodoFin and then raises
 * change notifications by hand, because the properties are plain auto-properties. The inherited
 * IsBusy flag brackets the boleto download.
 */
using TorteLin.CustomControls;
using TorteLin.Services;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using static BriviNia.Core.EnumeradoresApi;
using BriviNia.Core.Models;
using Plugin.Settings;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
    public class FinanceiroViewModel : BaseViewModel
    {
        public Informacao InformacaoSelecionada;
        public ObservableCollection<Financeiro> listFinanceiro { get; set; }
        public bool notfoundIsVisible { get; set; }
        public bool listaIsVisible { get; set; }
        public string iconeImagem { get; set; }
        private readonly FinanceiroDataAcessService serviceFinanceiro = new FinanceiroDataAcessService();
        public ObservableCollection<PeriodoFinanceiro> PeriodoFin { get; set; } = new ObservableCollection<PeriodoFinanceiro>();
        public ICommand CopiarCommand { get; set; }
        public string LinhaDigitavelBoleto { get; set; }


        public FinanceiroViewModel()
        {

        }

        /// <summary>
        /// Entries are sorted by due date before grouping. Groups therefore appear in the order of
        /// their earliest due date, and each group's entries stay in due-date order. The view sees
        /// the changes only through the NotifyPropertyChanged calls at the end.
        /// </summary>
        public async Task carregaFinanceiro()
        {
            var auxfinanceiro = await serviceFinanceiro.BuscarFinanceiroAluno("");
            listFinanceiro = new ObservableCollection<Financeiro>(auxfinanceiro);
            if (listFinanceiro.Count == 0)
            {
                notfoundIsVisible = true;
                listaIsVisible = false;
            }
            else
            {
                listFinanceiro = new ObservableCollection<Financeiro>(listFinanceiro.ToList()
                    .OrderBy(x => x.DataVencimento.Date));
                notfoundIsVisible = false;
                listaIsVisible = true;
            }

            int QTDEDevedor = 0;
            string SomadoDevedor = "";

            foreach (Financeiro fin in listFinanceiro)
            {
                // Groups are matched by exact period name. The first entry of a period creates its
                // group, and later entries of that period are appended to it.
                PeriodoFinanceiro existePeriodoFin = PeriodoFin.ToList()
                    .Find(x => x.PeriodoLetivo == fin.NomePeriodoLetivoMovimento);

                if (existePeriodoFin != null)
                {
                    existePeriodoFin.FinanceiroOrdenado.Add(fin);
                }
                else
                {
                    // Only the group of the user's default period starts expanded.
                    bool PeriodoIgualPadrao;
                    if (fin.NomePeriodoLetivoMovimento == Settings.Usuario.PeriodoLetivoPadrao.NomePeriodo)
                    {
                        PeriodoIgualPadrao = true;
                    }
                    else
                    {
                        PeriodoIgualPadrao = false;
                    }


                    // Counts the entries of this period that are unpaid and whose due date is
                    // before today, so an entry due today is not overdue. Example: three unpaid
                    // entries, two of them due last month, give QTDEDevedor "2".
                    foreach (Financeiro devendo in listFinanceiro)
                    {
                        if (devendo.Pago)
                            continue;
                        else
                        {
                            if (fin.NomePeriodoLetivoMovimento == devendo.NomePeriodoLetivoMovimento)
                            {
                                if (devendo.DataVencimento < DateTime.Today)
                                    QTDEDevedor = QTDEDevedor + 1;
                            }
                        }
                    }
                    // A zero count leaves the label as an empty string rather than "0".
                    if (QTDEDevedor > 0)
                    {
                        SomadoDevedor = QTDEDevedor.ToString();
                    }

                    PeriodoFin.Add(new PeriodoFinanceiro { PeriodoLetivo = fin.NomePeriodoLetivoMovimento, FinanceiroOrdenado = new ObservableCollection<Financeiro>() { fin }, Expandido = PeriodoIgualPadrao, QTDEDevedor = SomadoDevedor });
                    // Both counters are reset so the next new group starts counting from zero.
                    QTDEDevedor = 0;
                    SomadoDevedor = "";

                }
            }
            NotifyPropertyChanged("listFinanceiro");
            NotifyPropertyChanged("listaIsVisible");
            NotifyPropertyChanged("notfoundIsVisible");
            NotifyPropertyChanged("PeriodoFin");
        }


        public async Task<string> solicitaDeclaracaoPagamento()
        {
            return await serviceFinanceiro.linkDeclaracaoPagamento();
        }

        /// <summary>
        /// Copies the entry's payment line to the clipboard. It then confirms with a page alert on
        /// iOS or a short toast on Android; on other platforms it only copies.
        /// </summary>
        public async void CopiarLinha(Financeiro FinanceDetail)
        {
            DependencyService.Get<IClipService>().SetTexto(FinanceDetail.LinhaDigitavelBoleto);

            if (Device.RuntimePlatform == "iOS")
            {
                // The alert is shown on the last page of the main page's navigation stack.
                await Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault().DisplayAlert("", "Linha digitável copiada!", "ok");
            }
            if (Device.RuntimePlatform == "Android")
            {
                DependencyService.Get<IMessage>().ShortAlert("Linha digitável copiada para a memória do seu aparelho!");
            }

        }

        /// <summary>
        /// IsBusy is set for the length of the lookup and the download. The boleto is looked up by
        /// its IdBoleto and saved as Boleto.pdf.
        /// </summary>
        public async Task NavegarBoletoAsync(Financeiro FinanceDetail)
        {
            IsBusy = true;
            var BoletoApi = new BoletoAcessServices();

            var ArquivoLink = await BoletoApi.BuscarInformacoes(FinanceDetail.IdBoleto);
            // The returned link has its double quotes stripped before being used as the download
            // address; a null link stays null.
            string linkBoleto = ArquivoLink?.Replace("\"", "");

            await DownloadArquivos.efetuarDownload(linkBoleto, "Boleto.pdf");

            IsBusy = false;
        }

        /// <summary>
        /// One group per academic period. QTDEDevedor holds the overdue count as text and is empty
        /// when nothing is overdue; Expandido is the group's initial expanded state.
        /// </summary>
        public class PeriodoFinanceiro
        {
            public string PeriodoLetivo { get; set; }
            public ObservableCollection<Financeiro> FinanceiroOrdenado { get; set; }
            public bool Expandido { get; set; }
            public string QTDEDevedor { get; set; }


        }
    }
}
