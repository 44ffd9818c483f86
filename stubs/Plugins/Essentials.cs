// Stand-in for the Xamarin.Essentials members the app calls. The device's screen is standard output:
// Launcher, PhoneDialer and Clipboard print one line each; Preferences persist in preferences.json
// in the app's data folder; the display is a fixed phone screen.
using System;
using System.Threading.Tasks;
using StandIn;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            Console.WriteLine("[launcher] " + uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(Uri uri) => OpenAsync(uri.OriginalString);
    }

    public static class PhoneDialer
    {
        public static void Open(string number) => Console.WriteLine("[dialer] " + number);
    }

    public static class Clipboard
    {
        static string text;

        public static Task SetTextAsync(string value)
        {
            text = value;
            Console.WriteLine("[clipboard] " + value);
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync() => Task.FromResult(text);
    }

    public static class Preferences
    {
        static readonly JsonStore store = new JsonStore("preferences.json");

        public static string Get(string key, string defaultValue) => store.Get(key, defaultValue);

        public static void Set(string key, string value) => store.Set(key, value);
    }

    public static class VersionTracking
    {
        // Set by the host (the Android stand-in) to the installed app's version.
        public static string CurrentVersion { get; set; } = "1.0";
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo { get; } = new DisplayInfo(1080, 2340, 2.75);
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
    }

    public static class DeviceInfo
    {
        public static DeviceIdiom Idiom => DeviceIdiom.Phone;
    }

    public enum DeviceIdiom { Phone, Tablet }
}
