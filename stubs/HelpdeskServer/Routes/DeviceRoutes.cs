// Stand-in of the helpdesk server: the device routes of DeviceAPI, ScannerAPI and the remote access
// check, answered for the device whose token came in the "Token" header.
using System.Text.Json.Nodes;
using HelpdeskServer.Store;

namespace HelpdeskServer.Routes;

public static class DeviceRoutes
{
    public static void MapDeviceRoutes(this WebApplication app)
    {
        // InformacoesDispositivoResponseDTO: the device's settings, its client's name and its
        // company's personalization and monitoring configuration.
        app.MapGet("api/dispositivo/informacoes", (HttpContext context, ServerState state) =>
        {
            lock (state.Lock)
            {
                var device = J.Device(context);
                var client = state.Client(J.Int(device, "cliente_id"));
                var company = state.CompanyOf(device);
                var answer = J.Base();
                answer["retorno"] = new JsonObject
                {
                    ["cliente_nome_fantasia"] = J.Str(client, "nome_fantasia"),
                    ["is_servidor"] = J.Bool(device, "is_servidor"),
                    ["idioma"] = J.Int(client, "idioma") ?? 1,
                    ["dispositivo_id"] = J.Int(device, "id"),
                    ["identificador"] = J.Str(device, "identificador"),
                    ["utiliza_acesso_remoto"] = J.Bool(device, "utiliza_acesso_remoto"),
                    ["tipo_bloqueio"] = J.Int(device, "tipo_bloqueio") ?? 1,
                    ["personalizacao"] = company?["personalizacao"]?.DeepClone(),
                    ["configuracoes_monitoramento"] = company?["configuracoes_monitoramento"]?.DeepClone() ?? new JsonArray()
                };
                return J.Result(context, answer);
            }
        });

        // StatusDispositivoDTO: whether the device is still active (an inactive one uninstalls).
        app.MapGet("api/dispositivo/status", (HttpContext context, ServerState state) =>
        {
            lock (state.Lock)
            {
                var answer = J.Base();
                answer["is_ativo"] = J.Bool(J.Device(context), "is_ativo");
                return J.Result(context, answer);
            }
        });

        // ConfiguracaoAcessoRemotoDTO.
        app.MapGet("api/configuracao/acesso-remoto/dispositivo", (HttpContext context, ServerState state) =>
        {
            lock (state.Lock)
            {
                return J.Result(context, new JsonObject { ["utiliza_acesso_remoto"] = J.Bool(J.Device(context), "utiliza_acesso_remoto") });
            }
        });

        // The device's programs (ProgramaDTO list): the seed's, changed by the program routes below.
        app.MapGet("api/DispositivoProgramas", (HttpContext context, ServerState state) =>
        {
            lock (state.Lock)
            {
                var programs = ProgramsOf(state, J.Device(context)).Select(Program);
                return J.Result(context, new JsonArray(programs.ToArray<JsonNode>()));
            }
        });

        // {"dto": ProgramaDTO}
        app.MapPost("api/DispositivoProgramas/criar", (HttpContext context, ServerState state) =>
            ChangePrograms(context, state, (programs, body) =>
            {
                if (body?["dto"] is not JsonObject dto) return;
                var program = (JsonObject)dto.DeepClone();
                program["dispositivo_id"] = J.Int(J.Device(context), "id");
                programs.Add(program);
            }));

        // {chaveRegistro, descricao}
        app.MapPut("api/DispositivoProgramas/exclui", (HttpContext context, ServerState state) =>
            ChangePrograms(context, state, (programs, body) =>
                programs.RemoveAll(p => IsProgram(p, body, true))));

        app.MapDelete("api/DispositivoProgramas/lista", (HttpContext context, ServerState state) =>
            ChangePrograms(context, state, (programs, body) => programs.Clear()));

        // {chaveRegistro, chave_parcial, descricao}
        app.MapPut("api/DispositivoProgramas/chave-parcial", (HttpContext context, ServerState state) =>
            UpdateProgram(context, state, true, "chave_parcial"));

        // {chaveRegistro, versao, descricao}
        app.MapPut("api/DispositivoProgramas/v2/versao", (HttpContext context, ServerState state) =>
            UpdateProgram(context, state, true, "versao"));

        // {chaveRegistro, id_winget_ms, versao_disponivel}
        app.MapPut("api/DispositivoProgramas/atualizar-versao-disponivel", (HttpContext context, ServerState state) =>
            UpdateProgram(context, state, false, "id_winget_ms", "versao_disponivel"));

        // {ip}: the device's pending scan for that address (BuscarEscaneamentoResponseDTO);
        // escaneamento_id 0 when there is none.
        app.MapPost("api/scanner/buscar/escaneamento", (HttpContext context, ServerState state) =>
        {
            var ip = J.Str(J.Body(context) as JsonObject, "ip");
            lock (state.Lock)
            {
                var deviceId = J.Int(J.Device(context), "id");
                var scan = state.Escaneamentos.FirstOrDefault(s =>
                    J.Int(s, "dispositivo_id") == deviceId
                    && !J.Bool(s, "finalizado")
                    && (string.IsNullOrEmpty(J.Str(s, "ip")) || J.Str(s, "ip") == ip));
                return J.Result(context, new JsonObject
                {
                    ["escaneamento_id"] = J.Int(scan, "escaneamento_id") ?? 0,
                    ["icmp_timeout"] = J.Int(scan, "icmp_timeout"),
                    ["progresso_notificacao"] = J.Int(scan, "progresso_notificacao"),
                    ["quantidade_dispositivos_por_requisicao"] = J.Int(scan, "quantidade_dispositivos_por_requisicao")
                });
            }
        });

        // {scanId}: the scan is no longer pending.
        app.MapPost("api/scanner/finalizar", (HttpContext context, ServerState state) =>
        {
            var scanId = J.Int(J.Body(context) as JsonObject, "scanId");
            lock (state.Lock)
            {
                var scan = state.Escaneamentos.FirstOrDefault(s => J.Int(s, "escaneamento_id") == scanId);
                if (scan == null) return J.Error(context, 404, "Escaneamento não encontrado");
                scan["finalizado"] = true;
                return J.Result(context, J.Base());
            }
        });

        // The file named by the last part of the url, from the files folder.
        app.MapGet("api/dispositivo/download/{**rest}", (HttpContext context, ServerState state, string rest) =>
        {
            var url = rest?.StartsWith("url=", StringComparison.OrdinalIgnoreCase) == true ? rest.Substring(4) : rest;
            return FileResult(state, url);
        });
    }

    /// <summary>Answers a file of the files folder by its name, or 404.</summary>
    public static IResult FileResult(ServerState state, string name)
    {
        name = Path.GetFileName(Uri.UnescapeDataString(name ?? string.Empty));
        var path = Path.Combine(state.FilesPath, name);
        return name.Length > 0 && File.Exists(path)
            ? Results.File(path, "application/octet-stream", name)
            : Results.NotFound();
    }

    private static List<JsonObject> ProgramsOf(ServerState state, JsonObject device) =>
        state.Programas.Where(p => J.Int(p, "dispositivo_id") == J.Int(device, "id")).ToList();

    /// <summary>A program as a ProgramaDTO, without the owner id the server keeps.</summary>
    private static JsonObject Program(JsonObject program)
    {
        var view = (JsonObject)program.DeepClone();
        view.Remove("dispositivo_id");
        return view;
    }

    private static bool IsProgram(JsonObject program, JsonNode body, bool byDescription) =>
        J.Str(program, "chaveRegistro") == J.Str(body as JsonObject, "chaveRegistro")
        && (!byDescription || J.Str(program, "descricao") == J.Str(body as JsonObject, "descricao"));

    /// <summary>
    /// Runs the change on the device's programs and puts them back in the state's list.
    /// </summary>
    private static IResult ChangePrograms(HttpContext context, ServerState state, Action<List<JsonObject>, JsonNode> change)
    {
        lock (state.Lock)
        {
            var device = J.Device(context);
            var programs = ProgramsOf(state, device);
            state.Programas.RemoveAll(programs.Contains);
            change(programs, J.Body(context));
            state.Programas.AddRange(programs);
        }
        return J.Result(context, J.Base());
    }

    private static IResult UpdateProgram(HttpContext context, ServerState state, bool byDescription, params string[] fields) =>
        ChangePrograms(context, state, (programs, body) =>
        {
            foreach (var program in programs.Where(p => IsProgram(p, body, byDescription)))
            {
                foreach (var field in fields)
                {
                    program[field] = body?[field]?.DeepClone();
                }
            }
        });
}
