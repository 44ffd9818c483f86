/*
 * Fetches links for the contract, the additive term and the school record and downloads each as a
 * PDF, or shows an error message when no link is available. How the contract link is found depends
 * on the user's organization: two organization ids take it from the default school period in
 * Settings, and all others ask the document service. Each method awaits the link and then awaits
 * the download or the message, so callers can await the whole step.
 */
using BriviNia.Core.Models;
using TorteLin.CustomControls;
using TorteLin.Services.DataAcess;
using TorteLin.Services.Mensagem;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin.ViewModels
{
	public class DocumentosViewModel : BaseViewModel
    {
        public DisponibilidadeTelas TelasDisponiveis { get; set; }
        public bool ListaIsVisible { get; set; }
        public string TextoBotao { get; set; }
        readonly DocumentoAcessServices documentoService = new DocumentoAcessServices();
        public DocumentosViewModel()
        {
            TelasDisponiveis = Settings.TelasDisponiveis;
            NotifyPropertyChanged("TelasDisponiveis");
        }
        /// <summary>
        /// metodo referente a exibição do contrato em PDF no dispositivo.
        /// caso seja nulo envia uma mensagem para a tela informando não existir.
        /// </summary>
        /// <returns></returns>
        public async Task PrintContract()
        {
            // These two fixed organization ids read the contract link straight from the user's
            // default school period; every other organization asks the document service for it.
            if(Settings.Usuario.IdOrganizacao == "8281c443-ed4b-4c99-bdb7-9fb1acbaa9ea" || Settings.Usuario.IdOrganizacao == "8bd841b5-7e59-4fcf-ab0e-0f583fb607b2")
            {
                // A null or empty link in the period goes to the error message.
                if (!string.IsNullOrEmpty(Settings.Usuario.PeriodoLetivoPadrao.LinkContratoAluno))
                {
                    await DownloadArquivos.efetuarDownload(Settings.Usuario.PeriodoLetivoPadrao.LinkContratoAluno, "Contrato.pdf");
                }                
                else
                {
					// Both branches show the same error title and text when no link exists.
					string mensagem = "Não existe Contrato disponível no momento.";
					MensagemService msg = new MensagemService();
					await msg.MostrarMensagemAsync("Erro", mensagem);                    
                }
            }
            else
            {
                string linkcontrato = await documentoService.PrintContract();
                if (!string.IsNullOrEmpty(linkcontrato))
                {
                    // Double-quote characters are stripped from the service's link before it is
                    // downloaded as Contrato.pdf; the empty check runs before this stripping.
                    linkcontrato = linkcontrato.Replace("\u0022", "");
                    await DownloadArquivos.efetuarDownload(linkcontrato, "Contrato.pdf");
                }
                else
                {
					string mensagem = "Não existe Contrato disponível no momento.";
					MensagemService msg = new MensagemService();
					await msg.MostrarMensagemAsync("Erro", mensagem);
                }
            }
        }

        /// <summary>
        /// Same flow as the service branch of PrintContract, but the service is asked for the
        /// contract of the given module; the file is also saved as Contrato.pdf.
        /// </summary>
        public async Task PrintContractPos(int Modulo)
        {
            string linkcontrato = await documentoService.PrintContractPos(Modulo);
            if (!string.IsNullOrEmpty(linkcontrato))
            {
                linkcontrato = linkcontrato.Replace("\u0022", "");
                await DownloadArquivos.efetuarDownload(linkcontrato, "Contrato.pdf");
            }
            else
            {
                string mensagem = "Não existe Contrato disponível no momento.";
                MensagemService msg = new MensagemService();
                await msg.MostrarMensagemAsync("Erro", mensagem);
            }
        }


        /// <summary>
        /// metodo referente a exibição do termo aditivo em PDF no dispositivo.
        /// caso seja nulo envia uma mensagem para a tela informando não existir.
        /// </summary>
        /// <returns></returns>
        public async Task PrintAdditiveTerm()
        {
            string linkTermo = await documentoService.PrintAdditiveTerm();
            if (!string.IsNullOrEmpty(linkTermo))
            {
                // Quotes are stripped here too, and the file is saved as Termo-Aditivo.pdf.
                linkTermo = linkTermo.Replace("\u0022", "");
                await DownloadArquivos.efetuarDownload(linkTermo, "Termo-Aditivo.pdf");
            }
            else
            {
				string mensagem = "Não existe Termo Aditivo disponível no momento.";
				MensagemService msg = new MensagemService();
				await msg.MostrarMensagemAsync("Erro", mensagem);
			}
        }
        /// <summary>
        /// metodo referente a exibição do extrato escolar em PDF no dispositivo.
        /// caso seja nulo envia uma mensagem para a tela informando não existir.
        /// </summary>
        /// <returns></returns>
        public async Task PrintSchoolRecords()
        {
            string linkExtrato = await documentoService.PrintSchoolRecords();
            if (!string.IsNullOrEmpty(linkExtrato))
            {
                // This link is passed to the download unchanged, with no quote stripping.
                await DownloadArquivos.efetuarDownload(linkExtrato, "ExtratoEscolar.pdf");

            }
            else
            {
				string mensagem = "Não existe Extrato Escolar disponível no momento.";
				MensagemService msg = new MensagemService();
				await msg.MostrarMensagemAsync("Erro", mensagem);
			}
        }
    }
}
