/*
 * Shows one alert for any error. Token or permission failures instead log the user out and end the
 * process. Every other error displays a support message built from the function name, the error
 * code and the error text.
 */
using TorteLin.Services.Mensagem;
using System.Threading.Tasks;

namespace TorteLin.Services.Error
{
    public class TrataErros
    {
        readonly MensagemService msg = new MensagemService();
        public async Task Tratar(string erro, int errorCode, string funcao = "")
        {

            // Example: funcao "buscaHora", code -1 and erro "x" end the message with "ERRO
            // buscaHora(-1): " followed by a line with "x".
            string mensagem = "Houve algum erro no aplicativo. Siga os seguintes passos" +
                               "\n   1 - Verifique sua conexão com a Internet;" +
                               "\n   2 - Caso a conexão esteja ok, tente desinstalar e instalar novamente o aplicativo;" +
                               "\n   3 - Caso o erro persista, favor tirar uma foto desta tela (screenshot) e envie para o suporte." +
                               "\n\n" +
                               "ERRO " + funcao + "(" + errorCode + "): " + "\n" +
                               erro;

            // The match is case-insensitive through ToLower, so erro must not be null or ToLower
            // throws.
            if (erro.ToLower().Contains("token inválido") || erro.ToLower().Contains("usuário sem permissão"))
            {
                await msg.MostrarMensagemAsync("Erro no Cadastro", "Existe algum problema no seu cadastro. Favor entrar novamente no aplicativo informando o usuário e senha.");
                Settings.Deslogar();
                // Ends the process after the alert is dismissed and the user is logged out.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            else
            {
                await msg.MostrarMensagemAsync("ERRO " + funcao, mensagem);
            }
        }

    }
}
