/*
 * Routes grade-related errors. One specific HResult either gets a fixed message about missing
 * subjects or, for token and permission texts, a logout and a process exit. Every other code goes
 * to the trataErros instance inherited from DataAccessBase.
 */
using BriviNia.Core;

using TorteLin.Services.Mensagem;
using TorteLin.Services.DataAcess;
using System.Threading.Tasks;


namespace TorteLin.Services.Error
{
    public class GradesError : DataAccessBase

    {
        private readonly MensagemService mensagemService = new MensagemService();


        private string defaultErrorMessage;

        /// <summary>
        /// For the matched code, HandleSubjectsMissing must run first so that defaultErrorMessage
        /// is set before TokenError shows it. TokenError is async void and not awaited, so this
        /// method returns before any alert closes.
        /// </summary>
        public async Task HandleErrorGrades(string errorMessage, int errorCode, string functionName)
        {
            if (errorCode == -2146233088)
            {
                HandleSubjectsMissing();
                TokenError(errorMessage, functionName);
            }
            else
            {
                await HandleGeneralError(errorMessage, errorCode, functionName);
            }
        }

        private async void TokenError(string errorMessage, string functionName)
        {
            if (IsTokenOrPermissionError(errorMessage))
            {
                await HandleTokenOrPermissionError();
            }
            else
            {
                await ShowErrorMessage("ERRO", defaultErrorMessage);
            }
        }

        private void HandleSubjectsMissing()
        {
            defaultErrorMessage = "Disciplinas ainda não foram inseridas!";
        }


        private async Task HandleGeneralError(string errorMessage, int errorCode, string functionName)
        {
            await trataErros.Tratar(errorMessage, errorCode, functionName);
        }

        /// <summary>
        /// Compares in lowercase, using the same two phrases that TrataErros.Tratar checks.
        /// </summary>
        private bool IsTokenOrPermissionError(string errorMessage)
        {
            return errorMessage.ToLower().Contains("token inválido") ||
                   errorMessage.ToLower().Contains("usuário sem permissão");
        }

        private async Task HandleTokenOrPermissionError()
        {
            await mensagemService.MostrarMensagemAsync("Erro no Cadastro",
                "Existe algum problema no seu cadastro. Favor entrar novamente no aplicativo informando o usuário e senha.");
            Settings.Deslogar();
            // Kills the current process right after logout, so no code after this call runs.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        private async Task ShowErrorMessage(string title, string message)
        {
            await mensagemService.MostrarMensagemAsync(title, message);
        }
    }

}
