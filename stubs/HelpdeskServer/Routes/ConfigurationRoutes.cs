// Stand-in of the helpdesk server: the settings the agent fetches for its company (personalization,
// monitoring, alert parameters, triggers), the update link, the files and the root.
using System.Text.Json.Nodes;
using HelpdeskServer.Store;

namespace HelpdeskServer.Routes;

public static class ConfigurationRoutes
{
    public static void MapConfigurationRoutes(this WebApplication app)
    {
        // FirewallAPI only checks that the address answers.
        app.MapGet("/", () => Results.Text("Helpdesk server stand-in"));

        // PersonalizacaoResponseDTO.
        app.MapGet("api/personalizacao/agente/empresa", (HttpContext context, ServerState state) =>
            FromCompany(context, state, company =>
            {
                var answer = J.Base();
                answer["personalizacaoAgente"] = company?["personalizacao"]?.DeepClone();
                return answer;
            }));

        // List of ConfiguracaoMonitoramentoDTO.
        app.MapGet("api/configuracao/monitoramento", (HttpContext context, ServerState state) =>
            FromCompany(context, state, company => company?["configuracoes_monitoramento"]?.DeepClone() ?? new JsonArray()));

        // ConfiguracaoMultiplosAlertasDTO.
        app.MapGet("api/parametros-alerta/configuracao/agrupado", (HttpContext context, ServerState state) =>
            FromCompany(context, state, company => company?["parametros_alerta"]?.DeepClone() ?? new JsonObject()));

        // ConfiguracaoAlertaDiscoDTO.
        app.MapGet("api/parametros-alerta/configuracao/unidade-disco", (HttpContext context, ServerState state) =>
            FromCompany(context, state, company => company?["parametros_alerta_disco"]?.DeepClone() ?? new JsonObject()));

        // GatilhoDispositivoDTO.
        app.MapGet("api/gatilho-dispositivo/buscar", (HttpContext context, ServerState state) =>
            FromCompany(context, state, company => company?["gatilhos"]?.DeepClone() ?? new JsonObject()));

        // api/update/[v2/]{platform}/{version}: a JSON string with the link of the newest package of
        // that platform when it is newer than the version asked about; otherwise an empty answer.
        app.MapGet("api/update/{**rest}", (HttpContext context, ServerState state, string rest) =>
        {
            var parts = (rest ?? string.Empty).Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2 || !Version.TryParse(parts[^1], out var current)) return Results.NoContent();
            var platform = parts[^2];
            lock (state.Lock)
            {
                var newest = state.Atualizacoes
                    .Where(u => string.Equals(J.Str(u, "plataforma"), platform, StringComparison.OrdinalIgnoreCase))
                    .Select(u => (update: u, version: Version.TryParse(J.Str(u, "versao"), out var v) ? v : null))
                    .Where(u => u.version != null && u.version > current)
                    .OrderByDescending(u => u.version)
                    .Select(u => u.update)
                    .FirstOrDefault();
                return newest == null
                    ? Results.NoContent()
                    : J.Result(context, JsonValue.Create("{base}arquivos/" + J.Str(newest, "arquivo")));
            }
        });

        // Icons, update packages and attachments, from the files folder.
        app.MapGet("arquivos/{name}", (ServerState state, string name) => DeviceRoutes.FileResult(state, name));
    }

    private static IResult FromCompany(HttpContext context, ServerState state, Func<JsonObject, JsonNode> answer)
    {
        lock (state.Lock)
        {
            return J.Result(context, answer(state.CompanyOf(J.Device(context))));
        }
    }
}
