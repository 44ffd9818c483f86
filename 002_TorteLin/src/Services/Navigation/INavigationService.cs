using System.Threading.Tasks;

namespace TorteLin.Services.Navigation
{
    /// <summary>
    /// Interface que iremos utilizar para fazer a navegação dentro do aplicativo.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// Opens the login screen as a modal; the returned task lets callers await it.
        /// </summary>
        Task AbrirModal_Login();
    }
}
