// Stand-in for AndroidX.Core (NotificationCompat, NotificationManagerCompat, ContextCompat, FileProvider): the members the head (003) calls.
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.StandIn;

namespace AndroidX.Core.App
{
    public class NotificationCompat
    {
        public class Style { }

        public class BigTextStyle : Style
        {
            internal string Text;
            public BigTextStyle BigText(string cs) { Text = cs; return this; }
        }

        public class Builder
        {
            readonly Notification notification;
            PostedNotification N => notification.Posted;

            public Builder(Context context, string channelId) { notification = new Notification(channelId); }

            public Builder SetContentIntent(PendingIntent intent) { N.ContentIntent = intent; return this; }
            public Builder SetContentTitle(string title) { N.Title = title; return this; }
            public Builder SetContentText(string text) { N.Text = text; return this; }
            public Builder SetStyle(Style style) { N.BigText = (style as BigTextStyle)?.Text; return this; }
            public Builder SetSmallIcon(int icon) { N.SmallIcon = Host.ResourceName(icon).Split('/')[1]; return this; }
            public Builder SetLargeIcon(Bitmap icon) { N.LargeIcon = icon?.Name; return this; }
            public Builder SetAutoCancel(bool autoCancel) { N.AutoCancel = autoCancel; return this; }
            /// <summary>
            /// The argument is ignored here, whereas AndroidX stores the defaults on the
            /// notification.
            /// </summary>
            public Builder SetDefaults(int defaults) => this;
            public Builder SetShowWhen(bool show) => this;
            public Notification Build() => notification;
        }
    }

    public class NotificationManagerCompat
    {
        public static NotificationManagerCompat From(Context context) => new();
        public void Notify(int id, Notification notification) => Host.Notify(id, notification);
    }
}

namespace AndroidX.Core.Content
{
    public class ContextCompat
    {
        public static Drawable GetDrawable(Context context, int id) => Host.Drawable(id);
    }

    public class FileProvider
    {
        /// <summary>
        /// The URI always holds "files/" and the bare file name, whereas AndroidX builds it from
        /// the provider's configured paths.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => authority == Host.Authority
            ? new Android.Net.Uri { Text = $"content://{authority}/files/{System.IO.Path.GetFileName(file.AbsolutePath)}", FilePath = file.AbsolutePath }
            : throw new ArgumentException("Couldn't find meta-data for provider with authority " + authority);
    }
}
