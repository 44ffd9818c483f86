/*
 * Has the platform's IDownloader, found through DependencyService, save url as nomeArquivo under a
 * "Download" folder, first deleting any same-named file at that relative path.
 */
using System.IO;
using Xamarin.Forms;

namespace TorteLin.CustomControls
{
    public class DownloadArquivos 
    {
        public static async System.Threading.Tasks.Task<string> efetuarDownload(string url, string nomeArquivo)
        {
            IDownloader downloader = DependencyService.Get<IDownloader>();
            var filePath = Path.Combine("Download", nomeArquivo);

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            downloader.DownloadFile(url, "Download", nomeArquivo);
            return "";
        }
    }
}
