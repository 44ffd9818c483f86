using System.Threading.Tasks;

namespace TorteLin.Services.Mensagem
{
    /// <summary>
    /// Interface para exibir mensagens e perguntas ao usuário.
    /// </summary>
    public interface IMensagemService
    {
        /// <summary>
        /// Awaitable form; MostrarMensagem below shows the same message without returning a task to
        /// wait on.
        /// </summary>
        Task MostrarMensagemAsync(string Titulo, string Mensagem);
        void MostrarMensagem(string Titulo, string Mensagem);

        /// <summary>
        /// Sim and Nao are the button captions.
        /// </summary>
        Task<bool> PerguntaMensagemAsync(string Titulo, string Mensagem, string Sim, string Nao);
    }
}
