/*
 * Asks the API to reset the password of the account named by emailRec, sending a fixed
 * organization id instead of a session token, and returns the server's decoded string reply.
 */
using System;
using BriviNia.Core;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using BriviNia.Core.Models;
using TorteLin.Services;
using Xamarin.Forms;

namespace TorteLin.Services.DataAcess
{
    class RestauraSenhaAcessService : DataAccessBase
    {
        public async Task<string> RestauraSenha(string emailRec)
        {
            string retorno = "";
            try
            {
                var uri = API + "restauraSenha";
                var requisicao = new ReqRestauraSenha();
                requisicao.IdOrganizacao = "00000000-0000-0000-0000-000000000000";
                requisicao.Usuario = emailRec;
                var json = await Put(requisicao, uri,true);
                // An empty reply or any exception yields "", and errors go to trataErros under the
                // name restaurarSenha.
                if (!string.IsNullOrEmpty(json))
                {
                    retorno = JsonConvert.DeserializeObject<string>(json);
                    var u = JsonConvert.SerializeObject(requisicao);
                    return retorno;
                }
                return retorno;
            }
            catch (Exception e)
            {
                trataErros.Tratar(e.Message, e.HResult,"restaurarSenha");
                return retorno;
            }
        }
    }
}
