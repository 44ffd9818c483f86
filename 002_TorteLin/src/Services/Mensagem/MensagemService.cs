/*
 * Wraps Xamarin.Forms DisplayAlert on Application.Current.MainPage for single-button alerts and a
 * two-choice question.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorteLin.Services.Mensagem
{
    public class MensagemService : IMensagemService
    {
        public async Task MostrarMensagemAsync(string Titulo, string Mensagem)
        {
            await Application.Current.MainPage.DisplayAlert(Titulo, Mensagem, "Ok");
        }

        /// <summary>
        /// Does not wait for the alert, so the caller continues while it is shown;
        /// MostrarErroConexao behaves the same way.
        /// </summary>
        public void MostrarMensagem(string Titulo, string Mensagem)
        {
            Application.Current.MainPage.DisplayAlert(Titulo, Mensagem, "Ok");
        }

        public void MostrarErroConexao()
        {
            Application.Current.MainPage.DisplayAlert("Erro de Conexão", "Houve algum problema na resposta do servidor. As informações podem não estar atualizadas. Confira sua internet e tente novamente.", "Ok");
        }

        /// <summary>
        /// Returns true when the Sim button is chosen and false for Nao.
        /// </summary>
        public async Task<bool> PerguntaMensagemAsync(string Titulo, string Mensagem, string Sim, string Nao)
        {
            return await Application.Current.MainPage.DisplayAlert(Titulo, Mensagem, Sim, Nao);
        }
    }
}
