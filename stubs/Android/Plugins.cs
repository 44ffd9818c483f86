// Stand-in for Lottie (Com.Airbnb.Lottie), Plugin.Permissions, Rg.Plugins.Popup and ImageCircle's Android renderer: the members the head (003) calls.
using System.Collections.Generic;
using Android.Animation;
using Android.Content;
using Android.StandIn;

namespace Com.Airbnb.Lottie
{
    public class LottieAnimationView : Android.Views.View
    {
        readonly List<Animator.IAnimatorListener> listeners = new();

        public void AddAnimatorListener(Animator.IAnimatorListener listener) => listeners.Add(listener);

        // The animation ends at once: start and end are posted to the main looper.
        public void PlayAnimation()
        {
            var animator = new Animator();
            foreach (var l in listeners.ToArray())
                Host.Looper.Post(_ => { l.OnAnimationStart(animator); l.OnAnimationEnd(animator); }, null);
        }
    }
}

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new();

        // Nothing in the app waits on a CrossPermissions request.
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
    }
}

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Context context) { }
    }
}

namespace ImageCircle.Forms.Plugin.Droid
{
    public class ImageCircleRenderer
    {
        public static void Init() { }
    }
}
