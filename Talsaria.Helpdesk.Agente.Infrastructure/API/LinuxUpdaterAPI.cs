/*
 * Retrieves Linux update information. GetUpdateLinkAsync asks the server for the update link of a
 * version, and DownloadUpdateFileAsync passes a URL and a target path to the base download helper.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO.Abstractions;
using System.Net.Http;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

/// <summary>
/// Unlike the other clients, this one also hands an IFileSystem to the base constructor alongside
/// the HttpClient.
/// </summary>
[ExcludeFromCodeCoverage]

public class LinuxUpdaterAPI(HttpClient httpClient, IFileSystem file) : TalsariaHttpClient(httpClient, file), IUpdaterAPI
{
    public async Task DownloadUpdateFileAsync(string url, string path)
    {
        await DownloadFileAsync(url, path);
    }

    public async Task<string> GetUpdateLinkAsync(string version)
    {
        // The version is inserted as given; "1.2.3" gives api/update/v2/linux/1.2.3. The string
        // returned by GetAsync is passed back as the link.
        string url = $"api/update/v2/linux/{version}";
        return await GetAsync(url);
    }
}
