/*
 * Holds one NavigationPage in a static property readable and settable from anywhere.
 */
using Xamarin.Forms;

namespace TorteLin.Views.Menu
{
    public static class NavigationController
    {
        public static NavigationPage DetailNavigation { get; set; }
    }
}
