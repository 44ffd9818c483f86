// Stand-ins for Syncfusion.Licensing (the key is only recorded; nothing is unlocked by it) and
// Xam.Plugin.DeviceInfo (the phone's model and Android version).
using Plugin.DeviceInfo.Abstractions;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        internal static string Key { get; private set; }

        public static void RegisterLicense(string key) => Key = key;
    }
}

namespace Plugin.DeviceInfo.Abstractions
{
    public interface IDeviceInfo
    {
        string Model { get; }
        string Version { get; }
    }
}

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        public static IDeviceInfo Current { get; } = new Phone();

        sealed class Phone : IDeviceInfo
        {
            public string Model => "Android stand-in";
            public string Version => "13";
        }
    }
}
