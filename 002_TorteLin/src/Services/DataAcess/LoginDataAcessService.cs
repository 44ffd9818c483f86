/*
 * Handles the login session. EfetuarLogin fills the public resultado field, which holds a failed
 * result with a fixed message until a non-empty reply replaces it. buscaUsuario and buscaPeriodos
 * refresh the user object stored in Settings; buscaUsuario clears the session when the server
 * returns no user. AlteraSenha and AtualizarTokenDispositivo each send one request. Requests go
 * through Put, replies are parsed with Json.NET, and exceptions are reported through
 * trataErros.Tratar rather than rethrown.
 */
using System;
using BriviNia.Core.Models;
using System.Threading.Tasks;
using Newtonsoft.Json;
using BriviNia.Core;

namespace TorteLin.Services.DataAcess
{
    public class LoginDataAcessService : DataAccessBase
    {
        /// <summary>
        /// Keeps the failed default when the call throws or the reply is empty. Since it is only
        /// overwritten on a usable reply, a later failed call on the same instance leaves the
        /// earlier result in place.
        /// </summary>
        public LoginResultado resultado;

        public LoginDataAcessService()
        {
            resultado = new LoginResultado();
            resultado.LoginSucesso = false;
            resultado.ResultadoMensagem = "Usuário ou Senha Inválidos";
        }

        public async Task EfetuarLogin(ReqLogin usuarioAtual)
        {
            try
            {
                string apiAdrress = API + "login";

                // Only the organization, user and password are copied from the caller; the device
                // comes from ObterDispositivoAtual.
                ReqLogin requisicao = new ReqLogin
                {
                    IdOrganizacao = usuarioAtual.IdOrganizacao,
                    Usuario = usuarioAtual.Usuario,
                    Senha = usuarioAtual.Senha,
                    Dispositivo = ObterDispositivoAtual()
                };
                string resposta = await Put(requisicao, apiAdrress, true);
                // With a null user or password, the reply is ignored even when it is not empty,
                // and resultado is unchanged.
                if (!String.IsNullOrEmpty(resposta) && usuarioAtual.Usuario != null && usuarioAtual.Senha != null)
                {
                    resultado = JsonConvert.DeserializeObject<LoginResultado>(resposta);

                    string json = JsonConvert.SerializeObject(requisicao);
                }
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "login");
            }

        }

        /// <summary>
        /// Sends the caller's request as is and returns the decoded string reply, or "" when the
        /// reply is empty or the call fails.
        /// </summary>
        public async Task<string> AlteraSenha(ReqAlteraSenha requisicao)
        {
            string retorno = "";

            try
            {
                string apiAdrress = API + "alteraSenha";
                string resposta = await Put(requisicao, apiAdrress,true);
                if (!String.IsNullOrEmpty(resposta))
                {
                    retorno = JsonConvert.DeserializeObject<string>(resposta);
                    string json = JsonConvert.SerializeObject(requisicao);
                }
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "alteraSenha");
            }

            return retorno;
        }

        /// <summary>
        /// The remover flag goes to the server with the notification token and device type; the
        /// reply is not used.
        /// </summary>
        public async Task AtualizarTokenDispositivo(bool remover)
        {
            try
            {
                string apiAdrress = API + "AtualizarDispositivoNotificacao";

                ReqDispositivoNotificacao requisicao = new ReqDispositivoNotificacao
                {
                    removerDispositivo = remover,
                    Token = Settings.Token,
                    IdPeriodoLetivo = Settings.Usuario.PeriodoLetivoPadrao.Id,
                    TokenDispositivo = Settings.TokenNotificacao,
                    IdUsuario = Settings.Usuario.Id,
                    TipoDispositivo = Settings.DispositivoNotificacao
                };

                string resposta = await Put(requisicao, apiAdrress,true);
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "AtualizarDispositivoNotificacao");
            }
        }

        /// <summary>
        /// Requires Settings.Usuario to be set, since its name and photo are overwritten here.
        /// </summary>
        public async Task buscaUsuario(ReqToken token)
        {
            try
            {
                string apiAdrress = API + "buscaDadosUsuario";

                string resposta = await Put(token, apiAdrress, true);

                Usuario validaUsuario = new Usuario();

                if (!String.IsNullOrEmpty(resposta))
                {
                    validaUsuario = JsonConvert.DeserializeObject<Usuario>(resposta);

                    string json = JsonConvert.SerializeObject(token);
                }

                // An empty reply also ends up here, because the default Usuario has no Id; the
                // session fields in Settings are then cleared.
                if (validaUsuario.Id == null)
                {
                    Settings.AlunoSelecionado = null;
                    Settings.Token = null;
                    Settings.Usuario = null;
                    return;
                }

                Settings.Usuario.Nome = validaUsuario.Nome;

                if (String.IsNullOrEmpty(validaUsuario.Foto))
                    validaUsuario.Foto = "profile.png";

                Settings.Usuario.Foto = validaUsuario.Foto;
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "buscaDadosUsuario");
            }
        }

        /// <summary>
        /// Stores the academic periods returned for the token in Settings.Usuario. A null or empty
        /// list clears the existing periods and reports a missing permission.
        /// </summary>
        public async Task buscaPeriodos(string token)
        {
            try
            {
                ReqToken reqToken = new ReqToken();
                reqToken.Token = token;

                string apiAdrress = API + "buscaPeriodosLetivos";

                string resposta = await Put(reqToken, apiAdrress, true);

                var validaPeriodos = new System.Collections.Generic.List<PeriodoLetivo>();

                if (!String.IsNullOrEmpty(resposta))
                {
                    validaPeriodos = JsonConvert.DeserializeObject<System.Collections.Generic.List<PeriodoLetivo>>(resposta);

                    string json = JsonConvert.SerializeObject(reqToken);
                }

                if (validaPeriodos == null || validaPeriodos.Count == 0)
                {
                    Settings.Usuario.PeriodosLetivos.Clear();
                    trataErros.Tratar("Usuário sem permissão", 0, "");
                    return;
                }

                Usuario temp = Settings.Usuario;
                temp.PeriodosLetivos = validaPeriodos;

                // The updated object goes back through the Settings.Usuario setter, first as null
                // and then as the same instance carrying the new periods.
                Settings.Usuario = null;
                Settings.Usuario = temp;
            }
            catch (Exception Ex)
            {
                trataErros.Tratar(Ex.Message, Ex.HResult, "buscaPeriodosLetivos");
            }
        }
    }
}
