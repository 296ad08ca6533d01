using System.IO.Abstractions;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.JsonPatch;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Http;

/// <summary>
/// Base of the server clients. Routes are relative to the BaseAddress of the injected HttpClient,
/// which also carries the "Token" header. Bodies are JSON with the DTOs' own property names; a
/// status outside 2xx throws HttpRequestException, which the callers catch.
/// </summary>
public abstract class TalsariaHttpClient
{
    private readonly HttpClient _httpClient;
    private readonly IFileSystem _fileSystem;

    protected TalsariaHttpClient(HttpClient httpClient) : this(httpClient, new FileSystem())
    {
    }

    protected TalsariaHttpClient(HttpClient httpClient, IFileSystem fileSystem)
    {
        ArgumentNullException.ThrowIfNull(httpClient);
        ArgumentNullException.ThrowIfNull(fileSystem);

        _httpClient = httpClient;
        _fileSystem = fileSystem;
    }

    protected async Task<string> GetAsync(string url)
    {
        using var response = await _httpClient.GetAsync(url);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
    }

    /// <summary>
    /// The answer as it came, whatever its status; only a request that gets no answer throws.
    /// </summary>
    protected async Task<HttpResponseMessage> GetHttpResponseAsync(string url)
    {
        return await _httpClient.GetAsync(url);
    }

    protected async Task<byte[]> GetBinaryAsync(string url)
    {
        using var response = await _httpClient.GetAsync(url);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsByteArrayAsync();
    }

    protected async Task<T?> GetJsonAsync<T>(string url)
    {
        return Deserialize<T>(await GetAsync(url));
    }

    protected async Task PostJsonAsync(string url, object body)
    {
        await SendJsonAsync(HttpMethod.Post, url, body);
    }

    protected async Task<T?> PostJsonAsync<T>(string url, object body)
    {
        return Deserialize<T>(await SendJsonAsync(HttpMethod.Post, url, body));
    }

    protected async Task PutJsonAsync(string url, object body)
    {
        await SendJsonAsync(HttpMethod.Put, url, body);
    }

    protected async Task<T?> PutJsonAsync<T>(string url, object body)
    {
        return Deserialize<T>(await SendJsonAsync(HttpMethod.Put, url, body));
    }

    /// <summary>
    /// A JSON Patch document is written by its own (Newtonsoft) serializer.
    /// </summary>
    protected async Task<T?> PatchJsonAsync<T>(string url, IJsonPatchDocument patch)
    {
        var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(patch), Encoding.UTF8);
        content.Headers.ContentType = new MediaTypeHeaderValue("application/json-patch+json");
        return Deserialize<T>(await SendAsync(new HttpRequestMessage(HttpMethod.Patch, url) { Content = content }));
    }

    protected async Task DeleteAsync(string url)
    {
        await SendAsync(new HttpRequestMessage(HttpMethod.Delete, url));
    }

    protected async Task DownloadFileAsync(string url, string path)
    {
        using var response = await _httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
        response.EnsureSuccessStatusCode();

        using var source = await response.Content.ReadAsStreamAsync();
        using var target = _fileSystem.File.Create(path);
        await source.CopyToAsync(target);
    }

    private async Task<string> SendJsonAsync(HttpMethod method, string url, object body)
    {
        var json = JsonSerializer.Serialize(body, body?.GetType() ?? typeof(object));
        return await SendAsync(new HttpRequestMessage(method, url) { Content = new StringContent(json, Encoding.UTF8, "application/json") });
    }

    private async Task<string> SendAsync(HttpRequestMessage request)
    {
        using (request)
        using (var response = await _httpClient.SendAsync(request))
        {
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }
    }

    private static T? Deserialize<T>(string json)
    {
        return string.IsNullOrWhiteSpace(json) ? default : JsonSerializer.Deserialize<T>(json);
    }
}
