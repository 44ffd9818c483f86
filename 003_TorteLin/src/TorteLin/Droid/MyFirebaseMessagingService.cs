/*
 * Receives FCM messages and turns each data payload into a local notification. Tapping that
 * notification reopens MainActivity with the payload as intent extras, and MainActivity parses
 * them to choose a page. New tokens are saved in Settings.DeviceToken, and RestoreToken fetches
 * one when none is stored.
 */
using Android.App;
using Android.Content;
using Android.Gms.Extensions;
using AndroidX.Core.App;
using Firebase.Messaging;
using System;
using System.Collections.Generic;

namespace TorteLin.Droid
{
    [Service(Exported = false)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class MyFirebaseMessagingService : FirebaseMessagingService
    {
        // Only the data payload is read; the message's notification part is not used here.
        public override void OnMessageReceived(RemoteMessage message)
        {
            SendNotification(message.Data);
        }

        public override void OnNewToken(string token)
        {
            Settings.DeviceToken = token;
        }

        void SendNotification(IDictionary<string, string> data)
        {
            var intent = new Intent(this, typeof(MainActivity));

            // ClearTop closes any activities above an existing MainActivity in the task, so the
            // tap lands on MainActivity with the new extras.
            intent.AddFlags(ActivityFlags.ClearTop);

            // These defaults show when the payload lacks the matching key. An icon value of
            // "nenhum" falls to the default logo in GetIconResource.
            var title = "Título"; var text = "Texto"; var body = "Body"; var msgIcone = "nenhum";

            // Keys are lowercased only to pick the display fields. Every pair, including "page",
            // is copied as an extra under its original key, which is what MainActivity reads on
            // launch.
            foreach (var key in data.Keys)
            {
                switch (key.ToLower())
                {
                    case "title": title = data[key]; break;
                    case "text": text = data[key]; break;
                    case "body": body = data[key]; break;
                    case "icon": msgIcone = data[key]; break;
                }

                intent.PutExtra(key, data[key]);

            }

            AndroidX.Core.App.NotificationCompat.BigTextStyle bigTextStyle = new AndroidX.Core.App.NotificationCompat.BigTextStyle();
            bigTextStyle.BigText(body);

            var iconResourceImage = GetIconResource(msgIcone);

            Android.Graphics.Drawables.BitmapDrawable drawable = (Android.Graphics.Drawables.BitmapDrawable)AndroidX.Core.Content.ContextCompat.GetDrawable(this, iconResourceImage);
            Android.Graphics.Bitmap icon = drawable.Bitmap;


            // A random request code gives each notification its own one-shot intent with its own
            // extras; a shared code would hand every notification the first one's intent.
            var pendingIntent = PendingIntent.GetActivity(this, new Random().Next(), intent, PendingIntentFlags.OneShot | PendingIntentFlags.Immutable);



            // On API 26 and later the notification uses the channel that MainActivity creates. The
            // body appears expanded through the big-text style, and the notification closes itself
            // when tapped.
            var notificationBuilder = new NotificationCompat.Builder(this, MainActivity.CHANNEL_ID)
                                  .SetContentIntent(pendingIntent)
                                  .SetContentTitle(title)
                                  .SetStyle(bigTextStyle)
                                  .SetContentText(text)//O texto da notificação propriamente dita
                                  .SetSmallIcon(Resource.Drawable.common_full_open_on_phone)
                                  .SetLargeIcon(icon)
                                  .SetAutoCancel(true)
                                  .SetDefaults((int)NotificationDefaults.Sound | (int)NotificationDefaults.Vibrate)
                                  .SetShowWhen(true);

            var notificationManager = NotificationManagerCompat.From(this);
            // A random notification id makes each message appear separately instead of replacing
            // the previous one.
            notificationManager.Notify(new Random().Next(), notificationBuilder.Build());
        }

        // Matching ignores case, so "Feriado" and "recesso" share one icon. "notícia" must keep
        // its accent to match. Any other value gets the logo.
        int GetIconResource(string msgIcone)
        {
            switch (msgIcone.ToLower())
            {
                case "alerta":
                    return Resource.Mipmap.notification_alert;

                case "notícia":
                    return Resource.Mipmap.notification_news;

                case "evento":
                    return Resource.Mipmap.notification_event;

                case "comunicado":
                    return Resource.Mipmap.notification_comunicado;

                case "prova":
                    return Resource.Mipmap.notification_prova;

                case "feriado":
                case "recesso":
                    return Resource.Mipmap.notification_recesso;

                case "financeiro":
                    return Resource.Mipmap.notification_financeiro;

                case "ocorrencias":
                    return Resource.Mipmap.notification_ocorrencia;

                case "frequencia":
                    return Resource.Mipmap.notification_frequencia;

                default:
                    return Resource.Mipmap.notification_logo;
            }
        }

        // Does nothing when a token is already stored. Because the method is async void, every
        // failure is caught and logged here, as a caller cannot observe it.
        public async void RestoreToken()
        {
            try
            {
                if (string.IsNullOrEmpty(Settings.DeviceToken))
                {
                    // Fetch the token
                    var tokenResult = await FirebaseMessaging.Instance.GetToken();

                    string token = tokenResult?.ToString();

                    if (!string.IsNullOrEmpty(token))
                    {
                        Settings.DeviceToken = token;
                        Console.WriteLine("Token FCM recuperado e salvo.");
                    }
                    else
                    {
                        Console.WriteLine("Falha ao recuperar o token.");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro ao buscar o token do Firebase: " + ex.Message);
            }
        }

    }
}
