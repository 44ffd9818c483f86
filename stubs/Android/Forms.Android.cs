// Stand-in for Xamarin.Forms.Platform.Android (Forms.Init, Forms.Context, FormsAppCompatActivity): platform services on the main looper, no renderers.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.StandIn;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static global::Android.Content.Context Context { get; private set; }

        public static void Init(global::Android.Content.Context activity, Bundle bundle)
        {
            Context = activity;
            // Always phone here, whereas the real Forms picks phone or tablet from the screen.
            Device.SetIdiom(TargetIdiom.Phone);
            Device.PlatformServices = new AndroidPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            var head = activity.GetType().Assembly;
            var register = typeof(DependencyService).GetMethods().Single(m => m.Name == "Register" && m.GetGenericArguments().Length == 1);
            var implementor = typeof(DependencyAttribute).GetProperty("Implementor", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (var assembly in new[] { head }.Concat(head.GetReferencedAssemblies().Select(Assembly.Load)))
                foreach (var dependency in assembly.GetCustomAttributes<DependencyAttribute>())
                    register.MakeGenericMethod((Type)implementor.GetValue(dependency)).Invoke(null, null);
        }

        sealed class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        sealed class AndroidPlatformServices : IPlatformServices
        {
            static readonly HttpClient http = new();

            public bool IsInvokeRequired => Host.Looper.IsInvokeRequired;
            public string RuntimePlatform => Device.Android;
            /// <summary>
            /// Always Light here, whereas Android reports the device's current theme.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => Host.Looper.Post(_ => action(), null);

            // Ticks are posted to the looper that was current when the timer started; returning false stops it.
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                var looper = Host.Looper;
                Timer timer = null;
                timer = new Timer(_ => looper.Post(__ => { if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan); else timer.Dispose(); }, null),
                    null, interval, Timeout.InfiniteTimeSpan);
            }

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);
            public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

            /// <summary>
            /// Fixed sizes here, whereas the real Forms scales named sizes with the device's font
            /// settings.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22,
                NamedSize.Body => 16, NamedSize.Caption => 12, NamedSize.Header => 96, NamedSize.Title => 24, NamedSize.Subtitle => 16,
                _ => 14,
            };

            /// <summary>
            /// Always Color.Default here, whereas Android resolves named system colors.
            /// </summary>
            public Color GetNamedColor(string name) => Color.Default;
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);
            /// <summary>
            /// Only writes the address to the console, whereas the real Forms starts an activity
            /// that opens it.
            /// </summary>
            public void OpenUriAction(Uri uri) => Console.WriteLine("[launcher] " + uri);
            public void QuitApplication() => Host.FinishAll();
            /// <summary>
            /// A zero size for every view here, whereas the real Forms measures the native control.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new(new Size(0, 0));
            /// <summary>
            /// Throws here, so any Forms animation fails, whereas the real Forms supplies a frame
            /// ticker.
            /// </summary>
            public Ticker CreateTicker() => throw new NotSupportedException("no animations on the stand-in");
            public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStore();
        }

        // The app's isolated storage (UriImageSource opens it for its image cache): a folder in the data folder.
        sealed class IsolatedStore : IIsolatedStorageFile
        {
            readonly string root = Directory.CreateDirectory(Path.Combine(Host.DataFolder, "isolated")).FullName;
            string P(string path) => Path.Combine(root, path);
            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(P(path)));
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(P(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(P(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult<DateTimeOffset>(File.GetLastWriteTime(P(path)));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(P(path), mode, access, share));
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        // The tab and toolbar layouts are inflated as the real activity does, so missing resources fail here too.
        protected override void OnCreate(Bundle savedInstanceState)
        {
            foreach (var layout in new[] { TabLayoutResource, ToolbarResource }.Where(l => l != 0))
                Host.Layout(layout);
        }

        protected void LoadApplication(Application application)
        {
            Application.SetCurrentApplication(application);
            application.SendStart();
            Host.Pump();
        }

        public override void OnBackPressed()
        {
            if (Application.Current?.MainPage?.SendBackButtonPressed() != true)
                base.OnBackPressed();
        }
    }
}
