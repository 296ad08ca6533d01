using System.Diagnostics.CodeAnalysis;
using System.IO.Abstractions;
using System.Net.Http;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]

public class WindowsUpdaterAPI(HttpClient httpClient, IFileSystem file) : TalsariaHttpClient(httpClient, file), IUpdaterAPI
{
    /// <summary>
    /// Writes the downloaded file through the injected file system, as the Linux client does.
    /// </summary>
    public async Task DownloadUpdateFileAsync(string url, string path)
    {
        await DownloadFileAsync(url, path);
    }

    public async Task<string> GetUpdateLinkAsync(string version)
    {
        // Same route as the Linux client, with the Windows platform in it; the version is put
        // into the path unescaped.
        string url = $"api/update/v2/windows/{version}";
        return await GetAsync(url);
    }
}
