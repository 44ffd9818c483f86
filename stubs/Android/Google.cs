// Stand-in for Firebase messaging (Xamarin.Firebase.Messaging) and Google Play services (Xamarin.GooglePlayServices.Base/Tasks): the members the head (003) calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Android.Content;
using Android.StandIn;

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }
        public virtual void OnNewToken(string token) { }
    }

    public class RemoteMessage
    {
        public RemoteMessage(IDictionary<string, string> data) { Data = data; }
        public IDictionary<string, string> Data { get; }
    }

    public class FirebaseMessaging
    {
        public static FirebaseMessaging Instance { get; } = new();
        static string TokenFile => Path.Combine(Host.DataFolder, "fcm_token.txt");

        // One token per data folder; a new one is announced to the messaging service, as FCM does.
        public Android.Gms.Tasks.Task GetToken()
        {
            if (!File.Exists(TokenFile))
            {
                // A random local token here, whereas FCM gets its token from Google's servers.
                var token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(48)).Replace('+', '-').Replace('/', '_');
                File.WriteAllText(TokenFile, token);
                Host.Looper.Post(_ => Host.MessagingService().OnNewToken(token), null);
            }
            return new(File.ReadAllText(TokenFile));
        }

        public Android.Gms.Tasks.Task DeleteToken()
        {
            File.Delete(TokenFile);
            return new(null);
        }
    }
}

namespace Android.Gms.Tasks
{
    public class Task
    {
        internal Task(object result) { Inner = System.Threading.Tasks.Task.FromResult(result); }
        internal readonly System.Threading.Tasks.Task<object> Inner;
    }
}

namespace Android.Gms.Extensions
{
    public static class TasksExtensions
    {
        public static TaskAwaiter<object> GetAwaiter(this Tasks.Task task) => task.Inner.GetAwaiter();
    }
}

namespace Android.Gms.Common
{
    public class ConnectionResult
    {
        public const int Success = 0;
    }

    public class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new();
        /// <summary>
        /// Always Success here, whatever the device, whereas Play services checks what is
        /// installed.
        /// </summary>
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
        public bool IsUserResolvableError(int errorCode) => false;
        public string GetErrorString(int errorCode) => "error " + errorCode;
    }
}
