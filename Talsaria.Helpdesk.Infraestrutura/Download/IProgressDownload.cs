using Talsaria.Helpdesk.Infraestrutura.Zip;
using System;

namespace Talsaria.Helpdesk.Infraestrutura.Download
{
    /// <summary>
    /// Reports download progress and completion to subscribers.
    /// </summary>
    public interface IProgressDownload
    {
        /// <summary>
        /// Evento que lança o progresso do Download do arquivo
        /// </summary>
        event ProgressChangedHandler ProgressChanged;

        /// <summary>
        /// Evento que fica na escutando quando o download é finalizado
        /// </summary>
        event EventHandler DownloadFinished;
       
    }

    /// <summary>
    /// Método que é chamado quando lança o progresso do donwload
    /// </summary>
    /// <param name="totalFileSize">Tamanho total do arquivo que está sendo baixado</param>
    /// <param name="totalBytesDownloaded">Total de bytes já baixado</param>
    /// <param name="progressPercentage">Porcentagem atual do arquivo</param>
    public delegate void ProgressChangedHandler(long? totalFileSize, long totalBytesDownloaded, double? progressPercentage);
}
