// Stand-in for Xam.Plugin.Media (Plugin.Media): the camera and the gallery hand back the image file
// that the device user names in CrossMedia.NextPath before the tap, copied into the app's data
// folder; with none named the user cancelled (null).
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using StandIn;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        // Set by the device program: the image file the user shoots or picks next.
        public static string NextPath { get; set; }

        public static IMedia Current { get; } = new DeviceMedia();

        sealed class DeviceMedia : IMedia
        {
            public bool IsCameraAvailable => true;
            public bool IsTakePhotoSupported => true;
            public bool IsPickPhotoSupported => true;

            public Task<bool> Initialize() => Task.FromResult(true);

            public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult(Receive(options?.Directory));

            public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Task.FromResult(Receive(null));

            static MediaFile Receive(string directory)
            {
                var source = NextPath;
                NextPath = null;
                if (string.IsNullOrEmpty(source)) return null;
                var folder = Path.Combine(AppData.Folder, directory ?? "");
                Directory.CreateDirectory(folder);
                var path = Path.Combine(folder, Path.GetFileName(source));
                File.Copy(source, path, true);
                return new MediaFile(path);
            }
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        bool IsPickPhotoSupported { get; }
        Task<bool> Initialize();
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }

    public class MediaFile
    {
        public MediaFile(string path) => Path = path;
        public string Path { get; }
        public Stream GetStream() => File.OpenRead(Path);
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
        public int? MaxWidthHeight { get; set; }
    }

    public class StoreCameraMediaOptions : PickMediaOptions
    {
        public bool SaveToAlbum { get; set; }
        public string Directory { get; set; }
    }

    public enum PhotoSize { Full, MaxWidthHeight }
}
