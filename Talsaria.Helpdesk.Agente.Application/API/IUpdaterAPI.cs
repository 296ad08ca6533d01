/*
 * Declares resolving an update link from a version string and downloading a url to a path.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IUpdaterAPI
    {
        Task<string> GetUpdateLinkAsync(string version);
        Task DownloadUpdateFileAsync(string url, string path);
    }
}
