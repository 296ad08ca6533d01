using System.IO.Abstractions.TestingHelpers;
using System.Net;
using System.Text.Json.Nodes;
using HelpdeskServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Infrastructure.API;

namespace Talsaria.Helpdesk.Agente.Tests.Infrastructure;

/// <summary>
/// The API clients' base class against the stand-in helpdesk server, started in-process on a free
/// 127.0.0.1 port, with the HttpClient set up as CrossCutting's AddHttpClient does (base address
/// and "Token" header).
/// </summary>
public class TalsariaHttpClientTests : IAsyncLifetime
{
    private const string DeviceToken = "dispositivo-exemplo-0100";

    private WebApplication _server;
    private string _address;

    public async Task InitializeAsync()
    {
        _server = HelpdeskServerApp.Create(new[] { "--port", "0" });
        await _server.StartAsync();
        _address = _server.Urls.First().TrimEnd('/') + "/";
    }

    public async Task DisposeAsync()
    {
        await _server.StopAsync();
        await _server.DisposeAsync();
    }

    private HttpClient Client(string token)
    {
        var httpClient = new HttpClient { BaseAddress = new Uri(_address) };
        httpClient.DefaultRequestHeaders.Add("Token", token);
        return httpClient;
    }

    private DeviceAPI DeviceAPI(string token, MockFileSystem fileSystem = null) =>
        new(new ConfigurationBuilder().Build(), Client(token), fileSystem ?? new MockFileSystem());

    private async Task<JsonObject> ReceivedAsync(string route, string method)
    {
        using var httpClient = new HttpClient { BaseAddress = new Uri(_address) };
        var received = JsonNode.Parse(await httpClient.GetStringAsync($"test/received?route={route}&method={method}"))!.AsArray();
        return Assert.Single(received)!.AsObject();
    }

    [Fact]
    public async Task DeviceApiSendsItsTokenAndJsonInTheDtosNamesAndReadsTheAnswers()
    {
        var fileSystem = new MockFileSystem();
        var deviceAPI = DeviceAPI(DeviceToken, fileSystem);

        // Answers read from snake_case JSON.
        Assert.True((await deviceAPI.GetDeviceStatusAsync()).is_ativo);
        var info = await deviceAPI.GetDeviceInfoAsync();
        Assert.Equal(("TAL-000100", 100, "#1F4E79"), (info.retorno.identificador, info.retorno.dispositivo_id, info.retorno.personalizacao.header_cor));

        // A body is written with the DTO's JSON names, and the answer is read back.
        var answer = await deviceAPI.PutInventoryAsync(new InformacoesDispositivoDTO { SistemaOperacional = "Debian GNU/Linux 13", MacAddress = "02:00:00:00:01:00", TipoAgentId = TipoAgent.Linux });
        Assert.Equal((200, 0), (answer.status_code, answer.error_code));
        var put = await ReceivedAsync("api/Dispositivo", "PUT");
        Assert.Equal(DeviceToken, put["token"]!.GetValue<string>());
        Assert.Equal("Debian GNU/Linux 13", put["body"]!["sistema_operacional"]!.GetValue<string>());
        Assert.Equal("02:00:00:00:01:00", put["body"]!["macaddres"]!.GetValue<string>());
        Assert.Equal((int)TipoAgent.Linux, put["body"]!["tipo_agent_id"]!.GetValue<int>());

        // A JSON Patch goes as its list of operations, with the same names.
        var patch = new JsonPatchDocument<InformacoesDispositivoDTO>();
        patch.Replace(x => x.UsuarioLogado, "maria");
        await deviceAPI.PatchInventoryAsync(patch);
        var operation = (await ReceivedAsync("api/Dispositivo", "PATCH"))["body"]!.AsArray().Single()!;
        Assert.Equal(("replace", "/usuario_logado", "maria"), (operation["op"]!.GetValue<string>(), operation["path"]!.GetValue<string>(), operation["value"]!.GetValue<string>()));

        // A download is written through the injected file system, into the folder the caller made.
        fileSystem.Directory.CreateDirectory("/home/maria/Desktop/Talsaria");
        await deviceAPI.DownloadFileAsync("icone.png", "/home/maria/Desktop/Talsaria/icone.png");
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "files", "icone.png")),
            fileSystem.File.ReadAllBytes("/home/maria/Desktop/Talsaria/icone.png"));
    }

    [Fact]
    public async Task AnErrorStatusThrowsWithItsCodeWhileTheFirewallTestOnlyNeedsAnAnswer()
    {
        // Without a known device token the server answers 401.
        var unauthorized = await Assert.ThrowsAsync<HttpRequestException>(() => DeviceAPI("token-desconhecido").GetDeviceStatusAsync());
        Assert.Equal(HttpStatusCode.Unauthorized, unauthorized.StatusCode);

        // An unknown remote session is 404, though the body holds a BaseResponseDTO.
        var remoteAccessAPI = new RemoteAccessAPI(Client(DeviceToken));
        var notFound = await Assert.ThrowsAsync<HttpRequestException>(() => remoteAccessAPI.PostRejectSessionAsync(999, "sessao"));
        Assert.Equal(HttpStatusCode.NotFound, notFound.StatusCode);
        Assert.Equal(DeviceToken, (await ReceivedAsync("apivnc/sessaoremota/responde-solicitacao", "POST"))["token"]!.GetValue<string>());

        Assert.True(await new FirewallAPI(Client("token-desconhecido")).TestFirewall());
        await _server.StopAsync();
        Assert.False(await new FirewallAPI(Client(DeviceToken)).TestFirewall());
    }
}
