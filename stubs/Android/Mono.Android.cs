// Stand-in for Mono.Android (Android.App, Android.Content, Android.OS, Android.Widget, Android.Util, Java.IO...): the members the head (003) calls, run on Android.StandIn.Host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using Android.Util;
using Android.Views;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label, Icon, Theme;
        public bool MainLauncher, NoHistory;
        public ConfigChanges ConfigurationChanges;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }

    public class Application : Content.Context
    {
        public static Content.Context Context { get; } = new Application();
    }

    public class Service : Content.Context { }

    public class Activity : Content.Context
    {
        readonly Dictionary<int, View> views = new();
        HashSet<string> layoutIds = new();

        public Content.Intent Intent { get; set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        internal void Create()
        {
            OnCreate(null);
            OnStart();
            OnResume();
        }

        public void Finish() => Host.Finish(this);

        public void SetContentView(int layoutResID)
        {
            layoutIds = Host.Layout(layoutResID);
            views.Clear();
        }

        public T FindViewById<T>(int id) where T : View, new() =>
            !layoutIds.Contains(Host.ResourceName(id)) ? null : (T)(views.TryGetValue(id, out var v) ? v : views[id] = new T());

        public void RequestPermissions(string[] permissions, int requestCode) => Host.RequestPermissions(this, permissions, requestCode);
    }

    public enum NotificationImportance { Default = 3 }

    [Flags]
    public enum NotificationDefaults { Sound = 1, Vibrate = 2 }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; }
        public string Id { get; }
        public string Description { get; set; }
    }

    public class NotificationManager
    {
        public void CreateNotificationChannel(NotificationChannel channel) => Host.Channels.Add(channel.Id);
    }

    public class Notification
    {
        internal Notification(string channelId) { ChannelId = channelId; }
        internal readonly string ChannelId;
        internal readonly PostedNotification Posted = new();
    }

    [Flags]
    public enum PendingIntentFlags { Immutable = 0x4000000, OneShot = 0x40000000 }

    public sealed class PendingIntent
    {
        // As Android does: an intent for the same activity and request code gets the pending intent already made, with its
        // first extras, until a one-shot send cancels it.
        internal static readonly Dictionary<(System.Type, string, int), PendingIntent> Live = new();
        (System.Type, string, int) key;
        Content.Intent intent;
        bool oneShot, sent;

        public static PendingIntent GetActivity(Content.Context context, int requestCode, Content.Intent intent, PendingIntentFlags flags)
        {
            // The key leaves out the intent's data and type, which Android also compares when it
            // matches an existing pending intent.
            var key = (intent.Component, intent.Action, requestCode);
            return Live.TryGetValue(key, out var live) ? live : Live[key] = new() { key = key, intent = intent, oneShot = flags.HasFlag(PendingIntentFlags.OneShot) };
        }

        public void Send()
        {
            // A one-shot intent that was already sent returns here without doing anything, whereas
            // Android throws PendingIntent.CanceledException when a cancelled pending intent is
            // sent.
            if (oneShot && sent) return;
            sent = true;
            if (oneShot) Live.Remove(key);
            Host.Start(intent);
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string ClipboardService = "clipboard", NotificationService = "notification";
        Resources resources;

        public string PackageName => Host.Package;
        public PackageManager PackageManager { get; } = new();
        public Resources Resources => resources ??= new Resources();

        /// <summary>
        /// Only the notification and clipboard names give a service in this stub; any other name
        /// gives null, where Android returns the matching system service.
        /// </summary>
        public object GetSystemService(string name) =>
            name == NotificationService ? new NotificationManager() : name == ClipboardService ? ClipboardManager.Instance : null;

        public void StartActivity(Intent intent) => Host.Start(intent);

        public Java.IO.File GetExternalFilesDir(string type) =>
            new(Directory.CreateDirectory(System.IO.Path.Combine(Host.DataFolder, "files", type ?? "")).FullName);
    }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 0x1, NewDocument = 0x80000, ClearTop = 0x4000000, NewTask = 0x10000000 }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(Context context, System.Type type) { Component = type; }
        public Intent(string action) { Action = action; }

        public string Action { get; }
        public System.Type Component { get; }
        public ActivityFlags Flags { get; private set; }
        public Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public Bundle Extras { get; private set; }

        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent PutExtra(string name, string value) { (Extras ??= new Bundle()).PutString(name, value); return this; }
        public Intent SetDataAndType(Net.Uri data, string type) { Data = data; Type = type; return this; }
    }

    public class ClipData
    {
        public string Label, Text;
        public static ClipData NewPlainText(string label, string text) => new() { Label = label, Text = text };
    }

    public class ClipboardManager
    {
        internal static readonly ClipboardManager Instance = new();
        ClipData clip;

        public ClipData PrimaryClip
        {
            get => clip;
            set { clip = value; Console.WriteLine("[clipboard] " + value.Text); }
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }

    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public class PackageInfo
    {
        public string PackageName, VersionName;
        public int VersionCode;
    }

    public class PackageManager
    {
        public PackageInfo GetPackageInfo(string packageName, int flags) => packageName == Host.Package
            ? new PackageInfo { PackageName = packageName, VersionName = Host.VersionName, VersionCode = Host.VersionCode }
            : throw new NameNotFoundException(packageName);

        /// <summary>
        /// The package name is ignored, so the answer is the same for every package; Android checks
        /// the permission for the named package.
        /// </summary>
        public Permission CheckPermission(string permName, string packageName) => Host.Granted(permName) ? Permission.Granted : Permission.Denied;

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Content.Res
{
    public class Configuration
    {
        public float FontScale { get; set; } = 1f;
    }

    public class Resources
    {
        public static Resources System { get; } = new();
        public Configuration Configuration { get; private set; } = new();
        public DisplayMetrics DisplayMetrics { get; } = new();

        /// <summary>
        /// The display metrics argument is ignored here, unlike Android, which applies them
        /// together with the configuration.
        /// </summary>
        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics) => Configuration = config;
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        /// <summary>
        /// These are fixed sizes in this stub; on Android they are the real display's pixel size.
        /// </summary>
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 2340;
    }

    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            Console.Error.WriteLine($"D/{tag}: {msg}");
            // This always returns 0, whereas Android's Log returns the number of bytes written.
            return 0;
        }

        public static int Debug(string tag, string format, params object[] args) => Debug(tag, string.Format(format, args));
    }
}

namespace Android.OS
{
    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// This stub always reports API level 33; on Android the value is the running device's
            /// API level.
            /// </summary>
            public static int SdkInt { get; } = 33;
        }
    }

    public class Bundle
    {
        readonly Dictionary<string, string> values = new();
        public ICollection<string> KeySet() => values.Keys;
        public string GetString(string key) => values.GetValueOrDefault(key);
        public void PutString(string key, string value) => values[key] = value;
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        // Ids are fixed constants here; nothing to update.
        public static void UpdateIdValues() { }
    }
}

namespace Android.Widget
{
    public enum ToastLength { Short, Long }

    public class Toast
    {
        string text;
        public static Toast MakeText(Content.Context context, string text, ToastLength duration) => new() { text = text };
        public void Show() => Console.WriteLine("[toast] " + text);
    }
}

namespace Android.Views
{
    public class View
    {
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new();
    }

    public class ViewGroup : View
    {
        public class LayoutParams
        {
            public int Width { get; set; } = -1;
            public int Height { get; set; } = -1;
        }
    }
}

namespace Android.Animation
{
    public class Animator
    {
        public interface IAnimatorListener
        {
            void OnAnimationCancel(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationRepeat(Animator animation);
            void OnAnimationStart(Animator animation);
        }
    }
}

namespace Android.Graphics
{
    public class Bitmap
    {
        public string Name, Path;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable { }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
    }
}

namespace Android.Net
{
    public class Uri
    {
        public string Text, FilePath;
        public override string ToString() => Text;
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path); }
        public string AbsolutePath { get; }

        public bool SetReadable(bool readable)
        {
            if (!System.IO.File.Exists(AbsolutePath)) return false;
            var mode = System.IO.File.GetUnixFileMode(AbsolutePath);
            System.IO.File.SetUnixFileMode(AbsolutePath, readable ? mode | UnixFileMode.UserRead : mode & ~UnixFileMode.UserRead);
            return true;
        }
    }
}
