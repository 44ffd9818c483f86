/*
 * Android side of IDownloader, registered as a Xamarin.Forms dependency. It fetches a URL with a
 * blocking WebClient call into the app's external files directory, then opens the saved file in
 * another app through a FileProvider content URI and an ACTION_VIEW intent. Failures are reported
 * to subscribers through OnFileDownloaded with a false flag.
 */
using TorteLin.CustomControls;

using System;
using System.ComponentModel;
using System.IO;
using System.Net;

using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(TorteLin.Droid.AndroidDownloader))]

namespace TorteLin.Droid
{
    public class AndroidDownloader : IDownloader
    {
        public event EventHandler<DownloadEventArgs> OnFileDownloaded;

        /// <summary>
        /// Downloads synchronously into the app's external files directory and opens the file; the
        /// folder argument is not used. Returns the saved file's path, or empty when the download fails.
        /// </summary>
        public string DownloadFile(string url, string folder, string filename)
        {
            string caminhoArquivo = "";

            // GetExternalFilesDir(null) is the app's own root on external storage. CreateDirectory
            // does nothing if the directory already exists.
            var _local = Android.App.Application.Context.GetExternalFilesDir(null).AbsolutePath;
            Directory.CreateDirectory(_local);

            try
            {
                var webClient = new WebClient();
                webClient.DownloadFileCompleted += Completed;

                var path = System.IO.Path.Combine(_local, filename);

                webClient.DownloadFile(new Uri(url), path);
                caminhoArquivo = path;
                // The path is stored before the file is opened. If opening throws, the catch still
                // raises a failure event, yet the method returns the saved path.
                mostraArquivo(path);
            }
            catch (Exception)
            {
                OnFileDownloaded?.Invoke(this, new DownloadEventArgs(false));
            }

            return caminhoArquivo;
        }

        /// <summary>
        /// Turns the WebClient completion into a success flag: true only when the event carries no
        /// error.
        /// </summary>
        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                OnFileDownloaded?.Invoke(this, new DownloadEventArgs(false));
            }
            else
            {
                OnFileDownloaded?.Invoke(this, new DownloadEventArgs(true));

            }
        }

        void mostraArquivo(string arquivo)
        {
            var file = new Java.IO.File(arquivo);
            file.SetReadable(true);
            var mimeType = "";
            var ext = System.IO.Path.GetExtension(arquivo);

            switch (ext.ToLower())
            {
                case ".txt":
                    mimeType = "text/plain";
                    break;
                case ".doc":
                case ".docx":
                    mimeType = "application/msword";
                    break;
                case ".pdf":
                    mimeType = "application/pdf";
                    break;
                case ".xls":
                case ".xlsx":
                    mimeType = "application/vnd.ms-excel";
                    break;
                case ".jpg":
                case ".jpeg":
                    mimeType = "image/jpeg";
                    break;
                case ".png":
                    mimeType = "image/png";
                    break;
                default:
                    mimeType = "*/*";
                    break;
            }

            var ctx = Forms.Context;
            // The authority is the package name plus ".fileprovider". GetUriForFile throws if no
            // provider with that authority is declared or if the path is outside the provider's
            // configured paths.
            var fileWithinAppSpace = AndroidX.Core.Content.FileProvider.GetUriForFile(ctx, ctx.PackageName + ".fileprovider", file);

            var intent = new Android.Content.Intent(Android.Content.Intent.ActionView);
            intent.SetDataAndType(fileWithinAppSpace, mimeType);
            // NewTask allows starting from a non-activity context. GrantReadUriPermission lets the
            // chosen viewer read the content URI.
            intent.SetFlags(Android.Content.ActivityFlags.NewTask | Android.Content.ActivityFlags.NewDocument | Android.Content.ActivityFlags.GrantReadUriPermission);
            ctx.StartActivity(intent);
        }
    }
}
