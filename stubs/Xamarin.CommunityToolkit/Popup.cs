// Stand-in for Xamarin.CommunityToolkit's Popup and Navigation.ShowPopup/ShowPopupAsync: a shown popup
// waits in Popup.Open (newest last) for the device to show it until Dismiss removes it and hands back
// its result.
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class Popup : ContentView
    {
        public static readonly List<Popup> Open = new List<Popup>();

        readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public Size Size { get; set; }

        internal Task<object> Show()
        {
            Open.Add(this);
            return result.Task;
        }

        public void Dismiss(object result)
        {
            Open.Remove(this);
            this.result.TrySetResult(result);
        }
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class NavigationExtensions
    {
        public static void ShowPopup(this INavigation navigation, Popup popup) => popup.Show();

        public static Task<object> ShowPopupAsync(this INavigation navigation, Popup popup) => popup.Show();
    }
}
