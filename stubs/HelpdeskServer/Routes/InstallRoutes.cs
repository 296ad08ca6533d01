// Stand-in of the helpdesk server: the install routes (portal address, TalsariaServer:HostPortal),
// called by InstallAPI and ValidateTokenAPI before the agent holds a device token.
using System.Text.Json.Nodes;
using HelpdeskServer.Store;

namespace HelpdeskServer.Routes;

public static class InstallRoutes
{
    /// <summary>The DispositivoInstalacaoDTO keys, the shape of a device in an install answer.</summary>
    private static readonly string[] DeviceInstallKeys =
    {
        "token", "empresa_id", "cliente_id", "hostname", "observacao", "is_servidor", "apelido", "macaddres",
        "ip_interno", "TipoDispositivo", "tipo_agent_id", "ip_externo", "is_vm", "dominio", "ram_total", "ram_usage",
        "placa_mae", "placa_mae_serial", "processador", "versao_client", "mobile_storage_interno_total",
        "mobile_storage_interno_utilizado", "mobile_storage_interno_disponivel", "usuario_logado",
        "usuario_email_logado", "total_processadores", "arquitetura_sistema_operacional", "is_agent",
        "proxy_endereco", "proxy_porta", "proxy_usuario", "proxy_senha", "placa_mae_product", "placa_mae_modelo",
        "is_notebook"
    };

    public static void MapInstallRoutes(this WebApplication app)
    {
        // The client whose token is in the path, as a ClienteDTO; an unknown token gets an empty
        // answer, which the agent reads as "no client".
        app.MapGet("api/install/obter-cliente/{token}", (HttpContext context, ServerState state, string token) =>
        {
            lock (state.Lock)
            {
                var client = state.ClientByToken(token);
                return client == null ? Results.NoContent() : J.Result(context, ClientView(client));
            }
        });

        // TokenRequestDTO with the client token: the client's devices that match this machine (by
        // unique id or MAC address), the company's clients, and the client and company ids.
        app.MapPost("api/Install/token", (HttpContext context, ServerState state) =>
        {
            var request = J.Body(context) as JsonObject;
            lock (state.Lock)
            {
                var client = state.ClientByToken(J.Str(request, "token"));
                if (client == null) return J.Error(context, 404, "Token de cliente não encontrado");

                var clientId = J.Int(client, "id");
                var devices = state.Dispositivos
                    .Where(d => J.Int(d, "cliente_id") == clientId && IsSameMachine(d, request))
                    .Select(DeviceView);

                return J.Result(context, Answer(state, client, null, devices));
            }
        });

        // {"data": DispositivoInstalacaoDTO}: registers the device under its client and answers
        // with the new device token.
        app.MapPost("api/Install/dispositivo/token", (HttpContext context, ServerState state) =>
        {
            var data = J.Body(context)?["data"] as JsonObject;
            if (data == null) return J.Error(context, 400, "Dados do dispositivo ausentes");
            lock (state.Lock)
            {
                var client = state.Client(J.Int(data, "cliente_id")) ?? state.ClientByToken(J.Str(data, "token"));
                if (client == null) return J.Error(context, 404, "Cliente não encontrado");

                var device = state.AddDevice(client, data);
                return J.Result(context, Answer(state, client, J.Str(device, "token"), new[] { DeviceView(device) }));
            }
        });
    }

    private static JsonObject Answer(ServerState state, JsonObject client, string token, IEnumerable<JsonObject> devices)
    {
        var companyId = J.Int(client, "empresa_id");
        return new JsonObject
        {
            ["Dispositivos"] = new JsonArray(devices.ToArray<JsonNode>()),
            ["Clientes"] = new JsonArray(state.Clientes.Where(c => J.Int(c, "empresa_id") == companyId).Select(ClientView).ToArray<JsonNode>()),
            ["token"] = token,
            ["cliente_id"] = J.Int(client, "id"),
            ["empresa_id"] = companyId
        };
    }

    private static JsonObject ClientView(JsonObject client) => new JsonObject
    {
        ["id"] = J.Int(client, "id"),
        ["text"] = J.Str(client, "nome_fantasia")
    };

    private static JsonObject DeviceView(JsonObject device)
    {
        var view = new JsonObject();
        foreach (var key in DeviceInstallKeys.Where(device.ContainsKey))
        {
            view[key] = device[key]?.DeepClone();
        }
        return view;
    }

    private static bool IsSameMachine(JsonObject device, JsonObject request)
    {
        var uniqueId = J.Str(device, "identificador_unico");
        if (!string.IsNullOrEmpty(uniqueId) && uniqueId == J.Str(request, "identificador_unico")) return true;

        var mac = J.Str(device, "macaddres");
        if (string.IsNullOrEmpty(mac)) return false;
        var macs = (request?["lista_macaddress"] as JsonArray)?.Select(m => m?.ToString()).ToList() ?? new List<string>();
        macs.Add(J.Str(request, "macaddress"));
        return macs.Any(m => Mac(m) == Mac(mac));
    }

    /// <summary>MAC addresses compare without separators and case.</summary>
    private static string Mac(string mac) => mac?.Replace(":", "").Replace("-", "").ToUpperInvariant();
}
