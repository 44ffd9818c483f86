using System;

namespace TorteLin.CustomControls
{
    /// <summary>
    /// Interface para ser implementada em cada plataforma com o objetivo de ter métodos para download de arquivos tanto para Android como para IOS
    /// </summary>
    public interface IDownloader
    {
        /// <summary>
        /// Método para baixar o arquivo na pasta de download para o respectivo plataforma.
        /// </summary>
        /// <param name="url">Link do arquivo para ser baixado</param>
        /// <param name="folder">Pasta para fazer o download</param>
        /// <param name="fileName">Nome do arquivo para ser baixado</param>
        /// <returns>Retorna o caminho para abrir após efetuar o download.</returns>
        string DownloadFile(string url, string folder, string fileName);

        /// <summary>
        /// Evento que será disparado após efetuar o Download, ele colocará o caminho do arquivo no campo DownloadEventArgs
        /// </summary>
        event EventHandler<DownloadEventArgs> OnFileDownloaded;
    }
}
