/*
 * Android side of IMessage, registered as a Xamarin.Forms dependency, which shows the text as a
 * long or short Toast using the application context.
 */
using Android.Widget;

using TorteLin.CustomControls;

[assembly: Xamarin.Forms.Dependency(typeof(TorteLin.Droid.MessageAndroid))]

namespace TorteLin.Droid
{
    public class MessageAndroid : IMessage
    {
        void IMessage.LongAlert(string message)
        {
            Toast.MakeText(Android.App.Application.Context, message, ToastLength.Long).Show();
        }

        void IMessage.ShortAlert(string message)
        {
            Toast.MakeText(Android.App.Application.Context, message, ToastLength.Short).Show();
        }
    }
}
