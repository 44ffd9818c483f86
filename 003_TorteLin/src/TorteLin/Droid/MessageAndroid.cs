using Android.Widget;

using TorteLin.CustomControls;

using Toast = Android.Widget.Toast;

namespace TorteLin.Droid
{
    /// <summary>
    /// Shows messages as Android toasts using the application context, so no activity is needed.
    /// </summary>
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
