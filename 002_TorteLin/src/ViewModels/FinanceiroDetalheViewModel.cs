/*
 * Holds the display fields of one financial entry, copied from a Financeiro when it is built, and
 * two commands for its boleto. The copy command puts the typable line on the clipboard and shows a
 * short alert; the boleto command fetches the boleto URL by id, strips double quotes and downloads
 * it as Boleto.pdf. Whether the entry is paid decides which of the payment and boleto sections
 * show.
 */
using BriviNia.Core.Models;
using TorteLin.CustomControls;
using TorteLin.Services.DataAcess;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
    public class FinanceiroDetalheViewModel : BaseViewModel
    {
        public string Descricao { get; set; }

        public string StatusBoleto { get; set; }

        public string Situacao { get; set; }

        public DateTime DataPagamento { get; set; }

        public DateTime DataVencimento { get; set; }

        public DateTime DataAntecipado { get; set; }

        public decimal Valor { get; set; }

        public decimal ValorAntecipado { get; set; }

        public decimal ValorPago { get; set; }

        public decimal Desconto { get; set; }

        public decimal Multa { get; set; }

        public decimal Juros { get; set; }

        public decimal Acrescimos { get; set; }

        public string LinhaDigitavelBoleto { get; set; }

        public string IdBoleto { get; set; }

        public ICommand boletocommand { get; set; }

        public ICommand CopiarCommand { get; set; }

        public bool BoletoVisible { get; set; }

        public bool PagamentoVisible { get; set; }

        public bool MostraDesconto { get; set; }

        INavigation Navigation;

        public FinanceiroDetalheViewModel(Financeiro info, INavigation MainPageNav)
        {
            Descricao = info.Descricao;            
            StatusBoleto = info.SituacaoCorBoleto;
            Situacao = info.SituacaoBoleto;
            DataVencimento = info.DataVencimento;
            DataPagamento = info.DataPagamento;
            DataAntecipado = info.DataAntecipado;
            Valor = info.Valor;
            ValorAntecipado = info.ValorAntecipado;
            ValorPago = info.ValorPago;
            Desconto = info.Desconto;
            Multa = info.Multa;
            Juros = info.Juros;
            Acrescimos = info.Acrescimos;
            // Unpaid entries hide the payment details and keep the typable line; the boleto button
            // becomes visible only when an IdBoleto exists, and otherwise keeps its default false.
            if(info.Pago == false)
            {
                PagamentoVisible = false;
                if(info.IdBoleto != null)
                {
                    BoletoVisible = true;
                }
                LinhaDigitavelBoleto = info.LinhaDigitavelBoleto;
            }
            else
            {
                PagamentoVisible = true;
                // Paid entries clear the typable line, so the copy command would copy an empty
                // string.
                LinhaDigitavelBoleto = string.Empty;
                BoletoVisible = false;
            }
            MostraDesconto = info.MostraDesconto;
            IdBoleto = info.IdBoleto;

            // The commands are created after all fields are set; both read LinhaDigitavelBoleto
            // and IdBoleto when they run, not at construction.
            boletocommand = new Command(NavegarBoletoAsync);
            CopiarCommand = new Command(CopiarLinha);
            Navigation = MainPageNav;
        }

        private void CopiarLinha()
        {
            // The clipboard and the alert come from platform implementations resolved through
            // DependencyService; the alert is shown even if the copied line is empty.
            DependencyService.Get<IClipService>().SetTexto(LinhaDigitavelBoleto);
            DependencyService.Get<IMessage>().ShortAlert("Linha digitável copiada para a memória do seu aparelho!");
        }

        /// <summary>
        /// async void, because it is bound to a Command: exceptions are not observed by the caller,
        /// so a null URL from the service is passed on as null rather than throwing at Replace.
        /// </summary>
        public async void NavegarBoletoAsync()
        {
            // IsBusy stays true while the boleto URL is fetched and the file downloads.
            IsBusy = true;
            BoletoAcessServices boletoservice = new BoletoAcessServices();
            string urlboleto = await boletoservice.BuscarInformacoes(IdBoleto);
            urlboleto = urlboleto?.Replace("\u0022", "");
            // Awaited, so IsBusy goes false once the download has finished.
            await DownloadArquivos.efetuarDownload(urlboleto, "Boleto.pdf");
            IsBusy = false;
        }
    }
}
