/*
 * Sends emailRec to the password restore service, shows its reply text, and returns to a fresh
 * login page unless the reply is exactly "Usuário Inválido".
 */
using TorteLin.Services.DataAcess;
using TorteLin.Services.Mensagem;
using TorteLin.Views;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
    class RestauraSenhaViewModel: BaseViewModel
    {
        RestauraSenhaAcessService serviceRestaura = new RestauraSenhaAcessService();       
        private readonly MensagemService msg = new MensagemService();

        public string emailRec { get; set; }       

        public async Task RestauraSenha()
        {

            var retorno = await serviceRestaura.RestauraSenha(emailRec);
            await msg.MostrarMensagemAsync("Restaurar Senha", retorno);
            
            // Every reply other than that exact text, including other failure texts, clears
            // navigation to the login page.
            if (retorno != "Usuário Inválido")
            {
               
                await App.Instance.ClearNavigationAndGoToPage(new LoginPage(App.Instance.paginaPrincipal));
            }

        }
    }
}
