/*
 * Shows a splash layout, sizes its two Lottie views from the screen's pixel size, plays the main
 * animation and opens MainActivity when it ends. Because of NoHistory, the splash is not kept on
 * the back stack, so Back from MainActivity does not return here. The activity listens to its own
 * animation, and only the end callback does anything.
 */
using Android.App;
using Android.Animation;
using Android.Content;
using Android.OS;

using Xamarin.Essentials;

using TorteLin.Droid;

namespace SplashScreen.Droid
{
    //ATIVIDADE SPLASH - Ignora Intent e Actions passadas para que o MainActivity de início direto ao App
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity, Animator.IAnimatorListener
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_main); 

            var displayMetrics = Resources.DisplayMetrics;
            int largura = displayMetrics.WidthPixels;
            int altura = displayMetrics.HeightPixels;

            var animationView = FindViewById<Com.Airbnb.Lottie.LottieAnimationView>(Resource.Id.animation_view);
            var logoSplash = FindViewById<Com.Airbnb.Lottie.LottieAnimationView>(Resource.Id.imagem_logo);

            // Any idiom other than "Phone" takes the second branch, which shrinks only the logo
            // further. On a 1080x1920 phone the animation is 1080x1152 and the logo 594x1056. On a
            // non-phone of the same size the logo is 270x480.
            if (DeviceInfo.Idiom.ToString() == "Phone")
            {
                animationView.LayoutParameters.Width = largura;
                animationView.LayoutParameters.Height = (int)(altura - (altura * 0.4));
                logoSplash.LayoutParameters.Width = (int)(largura - (largura * 0.45));
                logoSplash.LayoutParameters.Height = (int)(altura - (altura * 0.45));
            }
            else
            {
                animationView.LayoutParameters.Width = largura;
                animationView.LayoutParameters.Height = (int)(altura - (altura * 0.4));
                logoSplash.LayoutParameters.Width = (int)(largura - (largura * 0.75));
                logoSplash.LayoutParameters.Height = (int)(altura - (altura * 0.75));
            }
                
            // The listener is attached before playback starts so that the end callback that
            // launches MainActivity is not missed.
            animationView.AddAnimatorListener(this);
            animationView.PlayAnimation();
        }
        
          public void OnAnimationCancel(Animator animation)
        {
        }

        public void OnAnimationEnd(Animator animation)
        {
            StartActivity(new Intent(Android.App.Application.Context, typeof(TorteLin.Droid.MainActivity))); //Inicializa o Prisma na Atividade Principal           
        }

        public void OnAnimationRepeat(Animator animation)
        {
        }

        public void OnAnimationStart(Animator animation)
        {
        }
    }
}
