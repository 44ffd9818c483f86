// Stand-in for Xamarin.CommunityToolkit's toast (ToastOptions, DisplayToastAsync): the device's screen
// is standard output, so a toast is one line "[toast] <message>".
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views.Options
{
    public class ToastOptions
    {
        public MessageOptions MessageOptions { get; set; }
        public Color BackgroundColor { get; set; }
        public TimeSpan Duration { get; set; }
    }

    public class MessageOptions
    {
        public string Message { get; set; }
        public Color Foreground { get; set; }
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class VisualElementExtensions
    {
        public static Task DisplayToastAsync(this VisualElement element, ToastOptions options)
        {
            Console.WriteLine("[toast] " + options.MessageOptions?.Message);
            return Task.CompletedTask;
        }
    }
}
