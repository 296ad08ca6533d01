// Stand-in of the helpdesk server: its data, loaded from the seed file and changed by what the
// agents send (new devices, programs, finished scans, remote sessions, tickets).
using System.Text.Json.Nodes;

namespace HelpdeskServer.Store;

public class ServerState
{
    public object Lock { get; } = new object();
    public string FilesPath { get; }

    public List<JsonObject> Empresas { get; }
    public List<JsonObject> Clientes { get; }
    public List<JsonObject> Dispositivos { get; }
    public List<JsonObject> Programas { get; }
    public List<JsonObject> Escaneamentos { get; }
    public List<JsonObject> SessoesRemotas { get; }
    public List<JsonObject> Atualizacoes { get; }
    public List<JsonObject> Categorias { get; }
    public List<JsonObject> PerfisMaquina { get; }
    public List<JsonObject> Chamados { get; }

    public ServerState(string seedPath, string filesPath)
    {
        var seed = JsonNode.Parse(File.ReadAllText(seedPath)) as JsonObject ?? new JsonObject();
        FilesPath = filesPath;
        Empresas = Items(seed, "empresas");
        Clientes = Items(seed, "clientes");
        Dispositivos = Items(seed, "dispositivos");
        Programas = Items(seed, "programas");
        Escaneamentos = Items(seed, "escaneamentos");
        SessoesRemotas = Items(seed, "sessoes_remotas");
        Atualizacoes = Items(seed, "atualizacoes");
        Categorias = Items(seed, "categorias");
        PerfisMaquina = Items(seed, "perfis_maquina");
        Chamados = Items(seed, "chamados");
    }

    private static List<JsonObject> Items(JsonObject seed, string name) =>
        (seed[name] as JsonArray)?.OfType<JsonObject>().Select(o => (JsonObject)o.DeepClone()).ToList()
        ?? new List<JsonObject>();

    public JsonObject DeviceByToken(string token)
    {
        if (string.IsNullOrEmpty(token)) return null;
        lock (Lock)
        {
            return Dispositivos.FirstOrDefault(d => J.Str(d, "token") == token);
        }
    }

    // The lookups below are called with Lock held.

    public JsonObject ClientByToken(string token) =>
        string.IsNullOrEmpty(token) ? null : Clientes.FirstOrDefault(c => J.Str(c, "token") == token);

    public JsonObject Client(int? id) => Clientes.FirstOrDefault(c => id != null && J.Int(c, "id") == id);

    public JsonObject Company(int? id) => Empresas.FirstOrDefault(e => id != null && J.Int(e, "id") == id);

    public JsonObject CompanyOf(JsonObject device) => Company(J.Int(Client(J.Int(device, "cliente_id")), "empresa_id"));

    /// <summary>
    /// Registers a device sent by an install: it gets the next id, a new token and identifier, and
    /// the company's remote access default.
    /// </summary>
    public JsonObject AddDevice(JsonObject client, JsonObject data)
    {
        var id = Dispositivos.Select(d => J.Int(d, "id") ?? 0).DefaultIfEmpty(0).Max() + 1;
        var device = (JsonObject)data.DeepClone();
        device["id"] = id;
        device["token"] = Guid.NewGuid().ToString("N");
        device["identificador"] = $"TAL-{id:D6}";
        device["cliente_id"] = J.Int(client, "id");
        device["empresa_id"] = J.Int(client, "empresa_id");
        device["is_ativo"] = true;
        device["utiliza_acesso_remoto"] = J.Bool(Company(J.Int(client, "empresa_id")), "utiliza_acesso_remoto");
        device["tipo_bloqueio"] ??= 1;
        Dispositivos.Add(device);
        return device;
    }
}
