// Stand-in for Xam.Plugins.Settings (Plugin.Settings): CrossSettings.Current keeps every value in
// settings.json in the app's data folder, so values survive a restart as on a phone.
using Plugin.Settings.Abstractions;
using StandIn;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue);
        string GetValueOrDefault(string key, string defaultValue);
        bool AddOrUpdateValue<T>(string key, T value);
        void Clear();
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();

        sealed class FileSettings : ISettings
        {
            readonly JsonStore store = new JsonStore("settings.json");

            public T GetValueOrDefault<T>(string key, T defaultValue) => store.Get(key, defaultValue);

            public string GetValueOrDefault(string key, string defaultValue) => store.Get(key, defaultValue);

            public bool AddOrUpdateValue<T>(string key, T value)
            {
                store.Set(key, value);
                return true;
            }

            public void Clear() => store.Clear();
        }
    }
}
