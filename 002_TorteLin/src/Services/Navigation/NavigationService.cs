/*
 * Opens LoginPage as a modal over the detail navigation stack, passing it the app's
 * paginaPrincipal.
 */
using TorteLin.Views;
using TorteLin.Views.Menu;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorteLin.Services.Navigation
{
    public class NavigationService : INavigationService
    {
        public async Task AbrirModal_Login()
        {
            await NavigationController.DetailNavigation.Navigation.
            PushModalAsync(new LoginPage(App.Instance.paginaPrincipal));
        }

    }
}
