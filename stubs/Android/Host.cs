// Stand-in for the Android OS that runs the head: activity stack, main looper (idle once no work is queued, no async-void operation runs
// and no HTTP request is out), notification shade, package data from the head's AndroidManifest.xml,
// and the phone's locale, Portuguese (Brazil), given to the app as its culture before it starts, as Android does.
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Firebase.Messaging;

namespace Android.StandIn
{
    public static class Host
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        static readonly List<Activity> stack = new();
        static readonly List<PostedNotification> notifications = new();
        static Dictionary<int, string> resources;
        static bool pumping;
        internal static readonly HashSet<string> Channels = new();
        internal static Assembly Head;
        internal static string Package, VersionName, Authority;
        internal static int VersionCode;
        internal static HashSet<string> Permissions;

        public static Activity Current => stack.LastOrDefault();
        public static MainLooper Looper { get; private set; }
        public static IReadOnlyList<PostedNotification> Notifications => notifications;
        // Optional: the device sets it to end a Pump early while an async handler waits on the user (an open alert).
        public static Func<bool> WaitingForUser { get; set; }
        public static string DataFolder => Directory.CreateDirectory(Environment.GetEnvironmentVariable("TORTELIN_DADOS")
            ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".tortelin")).FullName;
        static string HeadFolder => System.IO.Path.GetDirectoryName(Head.Location);
        static string GrantsFile => System.IO.Path.Combine(DataFolder, "permissoes.txt");

        public static Activity Launch(Assembly head, string manifestPath = null)
        {
            Head = head;
            resources = null;
            stack.Clear();
            notifications.Clear();
            PendingIntent.Live.Clear();
            Channels.Clear();
            var locale = CultureInfo.GetCultureInfo("pt-BR");
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = locale;
            SynchronizationContext.SetSynchronizationContext(Looper = new MainLooper());
            var root = XDocument.Load(manifestPath ?? System.IO.Path.Combine(HeadFolder, "AndroidManifest.xml")).Root;
            Package = (string)root.Attribute("package");
            VersionName = (string)root.Attribute(A + "versionName");
            VersionCode = (int)root.Attribute(A + "versionCode");
            Authority = root.Descendants("provider").Select(p => (string)p.Attribute(A + "authorities")).FirstOrDefault();
            Permissions = root.Elements("uses-permission").Select(p => (string)p.Attribute(A + "name")).ToHashSet();
            Xamarin.Essentials.VersionTracking.CurrentVersion = VersionName;
            var launcher = head.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Activity activity = null;
            Run(() => activity = Start(new Intent(Application.Context, launcher)));
            return activity;
        }

        // Input reaches the app as work on the main looper, as on Android; then the looper runs until the app is idle.
        static void Run(Action action)
        {
            Looper.Post(_ => action(), null);
            Pump();
        }

        public static void Pump()
        {
            if (pumping) return;
            pumping = true;
            try
            {
                var deadline = DateTime.UtcNow.AddSeconds(30);
                while (Looper.RunOne(deadline, WaitingForUser)) { }
            }
            finally { pumping = false; }
        }

        public static void Back() => Run(() => Current?.OnBackPressed());

        public static void TapNotification(int index)
        {
            var n = notifications[index];
            if (n.AutoCancel) notifications.Remove(n);
            Run(() => n.ContentIntent?.Send());
        }

        public static void SendPush(IDictionary<string, string> data) => Run(() => MessagingService().OnMessageReceived(new RemoteMessage(data)));

        internal static FirebaseMessagingService MessagingService() => (FirebaseMessagingService)Activator.CreateInstance(Head.GetTypes().Single(t =>
            typeof(FirebaseMessagingService).IsAssignableFrom(t) && t.IsDefined(typeof(ServiceAttribute))
            && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains("com.google.firebase.MESSAGING_EVENT"))));

        internal static Activity Start(Intent intent)
        {
            if (intent.Action == Intent.ActionView)
            {
                Console.WriteLine($"[viewer] {intent.Data?.FilePath} ({intent.Type})");
                return null;
            }
            int same = stack.FindLastIndex(a => a.GetType() == intent.Component);
            if (intent.Flags.HasFlag(ActivityFlags.ClearTop) && same >= 0)
                stack.Skip(same).Reverse().ToList().ForEach(a => a.Finish());
            if (Current?.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) Current.Finish();
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            stack.Add(activity);
            activity.Create();
            return activity;
        }

        internal static void Finish(Activity activity) => stack.Remove(activity);

        internal static void FinishAll() => stack.ToList().ForEach(a => a.Finish());

        internal static bool Granted(string permission) =>
            Permissions.Contains(permission) && File.Exists(GrantsFile) && File.ReadAllLines(GrantsFile).Contains(permission);

        // The user allows every permission that the manifest declares; undeclared ones are denied without asking.
        internal static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            var results = permissions.Select(p => Permissions.Contains(p) ? Permission.Granted : Permission.Denied).ToArray();
            File.AppendAllLines(GrantsFile, permissions.Where(Permissions.Contains));
            Looper.Post(_ => activity.OnRequestPermissionsResult(requestCode, permissions, results), null);
        }

        internal static void Notify(int id, Notification notification)
        {
            if (!Channels.Contains(notification.ChannelId))
            {
                Android.Util.Log.Debug("NotificationService", $"No Channel found for pkg={Package}, channelId={notification.ChannelId}");
                return;
            }
            notifications.RemoveAll(n => n.Id == id);
            notification.Posted.Id = id;
            notifications.Add(notification.Posted);
        }

        // "kind/name" of a resource id, from the head's Resource designer class.
        internal static string ResourceName(int id) => (resources ??= Head.GetTypes().First(t => t.Name == "Resource").GetNestedTypes()
            .SelectMany(k => k.GetFields().Where(f => f.IsLiteral).Select(f => (id: (int)f.GetRawConstantValue(), name: k.Name.ToLowerInvariant() + "/" + f.Name)))
            .ToDictionary(r => r.id, r => r.name))[id];

        static string ResourceFile(int id, string extension)
        {
            var parts = ResourceName(id).Split('/');
            return Directory.EnumerateDirectories(System.IO.Path.Combine(HeadFolder, "Resources"), parts[0] + "*")
                .Select(d => System.IO.Path.Combine(d, parts[1] + extension)).FirstOrDefault(File.Exists)
                ?? throw new FileNotFoundException("Resource not found: " + ResourceName(id));
        }

        // The ids ("@+id/name") that a layout declares.
        internal static HashSet<string> Layout(int id) => XDocument.Load(ResourceFile(id, ".xml")).Descendants()
            .Select(e => (string)e.Attribute(A + "id")).Where(v => v != null).Select(v => "id/" + v.Split('/')[1]).ToHashSet();

        internal static Drawable Drawable(int id)
        {
            var file = ResourceFile(id, ".png");
            return new BitmapDrawable(new Bitmap { Name = ResourceName(id).Split('/')[1], Path = file });
        }
    }

    public sealed class PostedNotification
    {
        public int Id;
        public string Title, Text, BigText, SmallIcon, LargeIcon;
        public PendingIntent ContentIntent;
        public bool AutoCancel;
    }

    public sealed class MainLooper : SynchronizationContext
    {
        readonly Queue<(SendOrPostCallback work, object state)> queue = new();
        readonly Thread thread = Thread.CurrentThread;
        int operations;

        internal bool IsInvokeRequired => Thread.CurrentThread != thread;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (queue)
            {
                queue.Enqueue((d, state));
                Monitor.PulseAll(queue);
            }
            Requests.Posted();
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (!IsInvokeRequired)
            {
                d(state);
                return;
            }
            using var done = new ManualResetEventSlim();
            Post(s => { try { d(s); } finally { done.Set(); } }, state);
            done.Wait();
        }

        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref operations);
            Wake();
        }

        internal void Wake()
        {
            lock (queue) Monitor.PulseAll(queue);
        }

        public override SynchronizationContext CreateCopy() => this;

        // Runs one posted item; false once nothing is queued, no async-void operation runs and no request is out, or at the deadline.
        internal bool RunOne(DateTime deadline, Func<bool> waitingForUser)
        {
            (SendOrPostCallback work, object state) item;
            lock (queue)
            {
                while (queue.Count == 0)
                {
                    if (operations == 0 && Requests.Out == 0 || waitingForUser?.Invoke() == true) return false;
                    var left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        Console.Error.WriteLine($"[host] {operations} operation(s) still running, {Requests.Out} request(s) out after 30 s");
                        return false;
                    }
                    // Only replies are awaited: one that ended before its request was awaited went on inline and is never queued.
                    if (operations == 0 && Requests.OnlyReplies)
                    {
                        if (!Monitor.Wait(queue, Requests.Grace)) Requests.GiveUpReplies();
                    }
                    else Monitor.Wait(queue, left);
                }
                item = queue.Dequeue();
            }
            item.work(item.state);
            return true;
        }
    }

    // The app's HTTP requests in flight, from System.Net.Http's own events. A reply comes back to the looper as work, so the app is not idle while
    // one is out, also when the task that sent it is not awaited (the menu's tabs wait on one). A request sent from the looper's thread and ended
    // on another counts on as a reply until that thread queues the awaiting code on the looper, as it does right after; if the request ended
    // before it was awaited, the awaiting code went on inline on the looper's thread instead, so the reply is given up after a moment of quiet.
    sealed class Requests : EventListener
    {
        internal static readonly TimeSpan Grace = TimeSpan.FromMilliseconds(250);
        static readonly AsyncLocal<bool> fromLooper = new();
        [ThreadStatic] static int answering, answeringRound;
        static int inFlight, replies, round;
        static readonly Requests listener;

        // Listens from the looper's first post on, before the app sends anything.
        static Requests() => listener = new Requests();

        internal static int Out => Volatile.Read(ref inFlight) + Volatile.Read(ref replies);
        internal static bool OnlyReplies => Volatile.Read(ref inFlight) == 0 && Volatile.Read(ref replies) > 0;

        internal static void Posted()
        {
            if (answering == 0) return;
            if (answeringRound == Volatile.Read(ref round)) Replied(answering);
            answering = 0;
            Host.Looper?.Wake();
        }

        internal static void GiveUpReplies()
        {
            Interlocked.Increment(ref round);
            Interlocked.Exchange(ref replies, 0);
        }

        static void Replied(int count)
        {
            int now;
            do now = Volatile.Read(ref replies);
            while (Interlocked.CompareExchange(ref replies, Math.Max(0, now - count), now) != now);
        }

        protected override void OnEventSourceCreated(EventSource source)
        {
            if (source.Name == "System.Net.Http") EnableEvents(source, EventLevel.Informational);
        }

        protected override void OnEventWritten(EventWrittenEventArgs e)
        {
            if (e.EventName == "RequestStart")
            {
                Interlocked.Increment(ref inFlight);
                fromLooper.Value = SynchronizationContext.Current is MainLooper;
            }
            else if (e.EventName == "RequestStop")
            {
                if (fromLooper.Value && SynchronizationContext.Current is not MainLooper)
                {
                    var current = Volatile.Read(ref round);
                    if (answeringRound != current) (answering, answeringRound) = (0, current);
                    answering++;
                    Interlocked.Increment(ref replies);
                }
                Interlocked.Decrement(ref inFlight);
                Host.Looper?.Wake();
            }
        }
    }
}
