#region .NET Core
using System.Collections.Generic;
#endregion

namespace BriviNia.Core.Models
{
    /// <summary>
    /// Classe LoginResultado.
    /// </summary>
    public class LoginResultado
    {
        /// <summary>
        /// Indica se o login no sistema foi bem sucedido.
        /// </summary>
        public bool LoginSucesso { get; set; }

        /// <summary>
        /// Caso LoginSucesso seja false um texto referente a mensagem de erro aparecerá no aplicativo.
        /// </summary>
        public string ResultadoMensagem { get; set; }
        /// <summary>
        /// Token de acesso ao sistemas.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Objeto que representa as informações do usuário autenticado.
        /// </summary>
        public Usuario Usuario { get; set; }

        /// <summary>
        /// Matrículas Online Ativas
        /// </summary>
        public List<MatriculaOnline> MatriculaOnline { get; set; }

        /// <summary>
        /// Método que Verifica se o Login Foi realizado com sucesso
        /// </summary>
        /// <returns> Se o login retornar um resultado sucesso</returns>
        public bool IsLoginValido()
        {
            // Only reflects LoginSucesso. Token and Usuario are not checked.
            return this.LoginSucesso;
        }

        /// <summary>
        /// Usuario and MatriculaOnline start non-null so a failed login response can still be read
        /// without null checks.
        /// </summary>
        public LoginResultado()
        {
            this.Usuario = new Usuario();
            this.MatriculaOnline = new List<MatriculaOnline>();
        }
    }
}
