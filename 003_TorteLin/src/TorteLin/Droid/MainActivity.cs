/*
 * Hosts the Xamarin.Forms app on Android. On creation it initializes the media, Forms,
 * image-circle and popup plugins, caps the font scale, checks Play Services, creates the
 * notification channel and requests storage and camera permissions. It then reads intent extras
 * left by a tapped push notification into a Notificacao. If a known page was named, the loaded App
 * is sent to that page. The FCM token is restored last. Permission results are forwarded to
 * Plugin.Permissions.
 */
using Android;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;

using Firebase.Messaging;

using TorteLin.Services.DataAcess;

using Rg.Plugins.Popup;

using System;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using static TorteLin.EnumeradoresApp;

using ImageCircle.Forms.Plugin.Droid;
using Plugin.Permissions;
using Plugin.Media;

namespace TorteLin.Droid
{
    /// <summary>
    /// Because ConfigurationChanges covers screen size and orientation, rotating does not recreate
    /// the activity or reload the Forms app. It is not the launcher; SplashActivity starts it.
    /// </summary>
    [Activity(Label = "Colégio Exemplo", Icon = "@drawable/logo_inst", Theme = "@style/MainTheme", MainLauncher = false, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)] 
    public class MainActivity : FormsAppCompatActivity
    {   
        static readonly string TAG = "MainActivity";
        /// <summary>
        /// MyFirebaseMessagingService builds its notifications on this channel id, so it must match
        /// the channel created in CreateNotificationChannel.
        /// </summary>
        internal static readonly string CHANNEL_ID = "location_notification";
        internal static readonly int NOTIFICATION_ID = 100;

        /// <summary>
        /// Below API 23, permissions are granted at install, so nothing is requested. The storage
        /// pair is requested only when both read and write are missing; if either is already
        /// granted, neither is asked for. Both requests use request code 1.
        /// </summary>
        void CheckAppPermissions()
        {
            if ((int)Build.VERSION.SdkInt < 23)
            {
                return;
            }

            else 
            {
                if (PackageManager.CheckPermission(Manifest.Permission.ReadExternalStorage, PackageName) != Permission.Granted
                    && PackageManager.CheckPermission(Manifest.Permission.WriteExternalStorage, PackageName) != Permission.Granted)
                {
                    var permissions = new string[] { Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage };
                    // RequestPermissions returns at once. The user's answer arrives later in
                    // OnRequestPermissionsResult.
                    RequestPermissions(permissions, 1);
                } 
               

                if (PackageManager.CheckPermission(Manifest.Permission.Camera, PackageName) != Permission.Granted
                    && PackageManager.CheckPermission(Manifest.Permission.Camera, PackageName) != Permission.Granted)
                {
                    var permissions = new string[] { Manifest.Permission.Camera };
                    RequestPermissions(permissions, 1);
                }
            }
        }

        /// <summary>
        /// Forms.Init must run before any Forms page is built, which is why it comes before
        /// LoadApplication. The extras are read twice: once only to log every key and value, and
        /// once to fill the Notificacao.
        /// </summary>
        protected async override void OnCreate(Bundle bundle)
        {
			await CrossMedia.Current.Initialize();

			TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;
            base.OnCreate(bundle);
            Forms.Init(this, bundle);
            ImageCircleRenderer.Init();

            Popup.Init(this);

            if (Intent.Extras != null)
            {            
                foreach (var key in Intent.Extras.KeySet())
                {
                    if (key != null)
                    {
                        var value = Intent.Extras.GetString(key);
                        Log.Debug(TAG, "Key: {0} Value: {1}", key, value);                        
                    }
                }
            }
            
            //Correção da opção de Tamanho da Fonte nas configurações do Android
            float fontScale = Resources.System.Configuration.FontScale;
            // A system font scale of 1.3 is clamped to 1.2 for this activity's resources, while
            // 1.15 is left unchanged. This keeps very large system fonts from overflowing the
            // layouts.
            if (fontScale > 1.2f)
            {
                Configuration configuration = Resources.Configuration;
                configuration.FontScale = 1.2f;
                Resources.UpdateConfiguration(configuration, Resources.DisplayMetrics);
            }

            //VERIFICA SE O APP III - PLAYSERVICES ESTÁ DISPONÍVEL
            IsPlayServicesAvailable();

            //CRIA O CANAL DE NOTIFICAÇÕES - Android 8.O (Oreo)
            CreateNotificationChannel();

            CheckAppPermissions();

            // The page starts as Pagina.Nenhum and changes only when a "page" extra holds one of
            // the listed values, compared in lower case. An unknown value leaves Nenhum, so the
            // app starts normally.
            Notificacao notificacao = new Notificacao();

            notificacao.page = Pagina.Nenhum;

            if (Intent.Extras != null)
            {
                foreach (var key in Intent.Extras.KeySet())
                {
                    if (key != null)
                    {
                        // The key "page" is matched case-sensitively, while every other key is
                        // lowercased first. An extra named "Page" therefore falls to the second
                        // switch and is ignored.
                        if (key == "page")
                            switch (Intent.Extras.GetString(key).ToLower())
                            {
                                case "frequencia":
                                    notificacao.page = Pagina.Frequencia;
                                    break;
                                case "avisos":
                                    notificacao.page = Pagina.Aviso;
                                    break;
                                case "ocorrencias":
                                    notificacao.page = Pagina.Ocorrencia;
                                    break;
                                case "professor":
                                    notificacao.page = Pagina.Professor;
                                    break;
                                case "financeirolista":
                                    notificacao.page = Pagina.FinanceiroLista;
                                    break;
                                case "financeirodetalhe":
                                    notificacao.page = Pagina.FinanceiroDetalhe;
                                    break;
                                case "aulas":
                                    notificacao.page = Pagina.Aulas;
                                    break;
                            }
                        else
                            switch (key.ToLower())
                            {
                                case "title":
                                    notificacao.title = Intent.Extras.GetString(key);
                                    break;
                                case "text":
                                    notificacao.text = Intent.Extras.GetString(key);
                                    break;
                                case "body":
                                    notificacao.body = Intent.Extras.GetString(key);
                                    break;
                                case "icon":
                                    notificacao.icon = Intent.Extras.GetString(key);
                                    break;
                                case "id":
                                    notificacao.id = Intent.Extras.GetString(key);
                                    break;
                            }
                    }
                }
            }

            //SE O APP FOI LANÇADO PELO USUÁRIO DIRETAMENTE, SEGUE SEU CURSO E NÃO INICIA NOTIFICAÇÃO
            if (notificacao.page == Pagina.Nenhum)
            {
                LoadApplication(new App());
            }

            //SE O APP FOI LANÇADO PELA NOTIFICAÇÃO, INICIA APP E ENCAMINHA PARA A PÁGINA CORRESPONDENTE A NOTIFICAÇÃO
            else
            {
                // The App instance is kept so that, once loaded, it can navigate to the page named
                // by the notification.
                App app = new App();
                LoadApplication(app);
                await app.carregaPaginaDirecionada(notificacao);
            }

            // Fetches a token only when Settings has none stored.
            new MyFirebaseMessagingService().RestoreToken();
        }

        /// <summary>
        /// Notification channels exist only from API 26. Creating a channel whose id already exists
        /// does not add a second one.
        /// </summary>
        void CreateNotificationChannel()
        {
            if ((int)Build.VERSION.SdkInt < 26)
            {
                // Notification channels are new in API 26 (and not a part of the
                // support library). There is no need to create a notification
                // channel on older versions of Android.
                return;
            }

            var channel = new NotificationChannel(CHANNEL_ID, "Notificações Gerais", NotificationImportance.Default)
            {
                Description = "Todas as notificações aparecem neste canal"
            };

            var notificationManager = (NotificationManager)GetSystemService(Android.Content.Context.NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }

        /// <summary>
        /// Returns true when Play Services is usable. On a user-resolvable error it only logs the
        /// message. Otherwise it logs and finishes the activity. OnCreate ignores the return value,
        /// so a resolvable error does not stop startup.
        /// </summary>
        public bool IsPlayServicesAvailable()
        {
            int resultCode = Android.Gms.Common.GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != Android.Gms.Common.ConnectionResult.Success)
            {
                if (Android.Gms.Common.GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                    Log.Debug(TAG, Android.Gms.Common.GoogleApiAvailability.Instance.GetErrorString(resultCode));
                else
                {
                    Log.Debug(TAG, "This device is not supported");
                    Finish();
                }

                return false;
            }
            else
            {
                Log.Debug(TAG, "Google Play Services is available.");
                return true;
            }
        }

        /// <summary>
        /// Acts only when a token is stored and its saved date, compared by date alone, is more
        /// than six months old. For example, a token saved seven months ago qualifies and one saved
        /// five months ago does not. It then deletes and requests the FCM token.
        /// </summary>
        private async void CheckTokenDispositivo()
        {
            if (Settings.TokenNotificacao != null && DateTime.Now.AddMonths(-6).Date.ToUniversalTime() > Settings.DataTokenNotificacao.Date.ToUniversalTime())
            {
                bool renova = false;

                #region Renova o código do dispositivo para push notification, que pode ter perdido a validade

                FirebaseMessaging.Instance.DeleteToken();

                FirebaseMessaging.Instance.GetToken();

                #endregion

                LoginDataAcessService serviceLogin = new LoginDataAcessService();

                if (renova)
                    serviceLogin.AtualizarTokenDispositivo(renova);

            }
        }

        /// <summary>
        /// Lets Plugin.Permissions complete the permission requests it is awaiting.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
