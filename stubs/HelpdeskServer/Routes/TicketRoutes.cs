// Stand-in of the helpdesk server: the routes of the desktop interface's clients (ChamadoApi,
// CategoriaApi, PerfilMaquinaApi, AjudaApi), answered for the device whose token came in the
// "Token" header: its tickets counted, listed and paged, opened, followed up, rated and reopened;
// the ticket categories; its machine profile and the profile's checks; the remote support download.
using System.Globalization;
using System.Text.Json.Nodes;
using HelpdeskServer.Store;

namespace HelpdeskServer.Routes;

public static class TicketRoutes
{
    // StatusChamado and FiltroChamado numbers.
    private const int Aberto = 1, EmAtendimento = 2, Agendado = 3, Fechado = 4;
    private const int FiltroMeusChamados = 5, FiltroNaoAvaliados = 6;

    public static void MapTicketRoutes(this WebApplication app)
    {
        // DashResponse of each dashboard tile: "aberto" counts every ticket not closed yet.
        MapCount(app, "aberto", c => Status(c) != Fechado);
        MapCount(app, "agendado-atendimento", c => Status(c) == Aberto);
        MapCount(app, "atendimento", c => Status(c) == EmAtendimento);
        MapCount(app, "agendado", c => Status(c) == Agendado);
        MapCount(app, "nao-avaliados", NotRated);

        // {filtro_body: Filtro} with ?paginate&sort&desc&per_page&page: ListaChamado.
        app.MapPost("api/chamado/listar", (HttpContext context, ServerState state) =>
        {
            var filter = J.Body(context)?["filtro_body"] as JsonObject;
            return Page(context, state, c => Matches(c, filter));
        });

        app.MapGet("api/chamado/nao-avaliados", (HttpContext context, ServerState state) =>
            Page(context, state, NotRated));

        // Categorizacao: the rules of the device's company, null when it has none.
        app.MapGet("api/chamado/categorizacao", (HttpContext context, ServerState state) =>
        {
            lock (state.Lock)
            {
                return J.Result(context, state.CompanyOf(J.Device(context))?["categorizacao"]?.DeepClone());
            }
        });

        // {chamado: Chamado} as JSON, or multipart with the field "chamado" and the file "anexo":
        // ChamadoResponse, error_code "0" with the new ticket's codigo.
        app.MapPost("api/chamado", async (HttpContext context, ServerState state) =>
        {
            var (sent, file) = await ReadAsync(context, "chamado");
            var link = await SaveAsync(state, file);
            lock (state.Lock)
            {
                var device = J.Device(context);
                var rules = state.CompanyOf(device)?["categorizacao"] as JsonObject;
                var error = sent == null ? "Chamado não informado"
                    : string.IsNullOrWhiteSpace(J.Str(sent, "assunto")) || string.IsNullOrWhiteSpace(J.Str(sent, "descricao"))
                        ? "Assunto e descrição são obrigatórios"
                    : J.Bool(rules, "pode_categorizar_chamado") && J.Bool(rules, "obrigatorio")
                      && (J.Int(sent, "categoria_primaria_id") == null || J.Int(sent, "categoria_secundaria_id") == null)
                        ? "Categorização obrigatória"
                    : null;
                if (error != null)
                {
                    return J.Result(context, new JsonObject { ["chamado"] = null, ["error_code"] = "1", ["error_message"] = error });
                }

                var ticket = (JsonObject)sent.DeepClone();
                ticket["id"] = state.Chamados.Select(c => J.Int(c, "id") ?? 0).DefaultIfEmpty(0).Max() + 1;
                ticket["codigo"] = state.Chamados.Select(c => J.Int(c, "codigo") ?? 0).DefaultIfEmpty(1000).Max() + 1;
                ticket["dispositivo_id"] = J.Int(device, "id");
                ticket["status_id"] = Aberto;
                ticket["data_criacao"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                ticket["tecnico"] = null;
                ticket["logs"] = new JsonArray(Log("Abertura", J.Str(sent, "descricao"), J.Str(sent, "nome_contato"), "#3498DB", link));
                state.Chamados.Add(ticket);
                return J.Result(context, new JsonObject { ["chamado"] = View(state, ticket), ["error_code"] = "0", ["error_message"] = null });
            }
        });

        // {chamadoLog: ChamadoLog} as JSON, or multipart with the field "chamadoLog" and the file
        // "anexo": a follow-up in the ticket's history.
        app.MapPost("api/chamado/log", async (HttpContext context, ServerState state) =>
        {
            var (sent, file) = await ReadAsync(context, "chamadoLog");
            var link = await SaveAsync(state, file);
            lock (state.Lock)
            {
                var ticket = Ticket(state, context, J.Int(sent, "chamado_id"));
                if (ticket == null) return J.Error(context, 404, "Chamado não encontrado");
                if (string.IsNullOrWhiteSpace(J.Str(sent, "observacao"))) return J.Error(context, 400, "Observação obrigatória");

                Logs(ticket).Add(Log("Acompanhamento", J.Str(sent, "observacao"), J.Str(sent, "contato"), "#34B769", link));
                return J.Result(context, J.Base());
            }
        });

        // The ticket's history, oldest first, each entry with how long ago it was written.
        app.MapGet("api/chamado/{id:int}/logs", (HttpContext context, ServerState state, int id) =>
        {
            lock (state.Lock)
            {
                var ticket = Ticket(state, context, id);
                if (ticket == null) return J.Error(context, 404, "Chamado não encontrado");

                var logs = Logs(ticket).OfType<JsonObject>().Select(log =>
                {
                    var view = (JsonObject)log.DeepClone();
                    view["data_ate_momento"] = Since(J.Str(log, "data"));
                    return (JsonNode)view;
                });
                return J.Result(context, new JsonArray(logs.ToArray()));
            }
        });

        app.MapPost("api/chamado/{id:int}/visualizacao", (HttpContext context, ServerState state, int id) =>
        {
            lock (state.Lock)
            {
                var ticket = Ticket(state, context, id);
                if (ticket == null) return J.Error(context, 404, "Chamado não encontrado");

                ticket["visualizacoes"] = (J.Int(ticket, "visualizacoes") ?? 0) + 1;
                return J.Result(context, J.Base());
            }
        });

        // {avaliaChamado: ChamadoAvaliacao}: a closed ticket not rated yet gets its score (1 to 5).
        app.MapPost("api/chamado/avaliacao", (HttpContext context, ServerState state) =>
        {
            var sent = J.Body(context)?["avaliaChamado"] as JsonObject;
            lock (state.Lock)
            {
                var ticket = Ticket(state, context, J.Int(sent, "chamado_id"));
                if (ticket == null) return J.Error(context, 404, "Chamado não encontrado");
                if (!NotRated(ticket)) return J.Error(context, 400, "Só um chamado fechado e não avaliado pode ser avaliado");
                var score = J.Int(sent, "total_avaliacao");
                if (score is null or < 1 or > 5) return J.Error(context, 400, "A nota vai de 1 a 5");

                ticket["avaliacao"] = new JsonObject
                {
                    ["total_avaliacao"] = score,
                    ["descricao_avaliacao"] = J.Str(sent, "descricao_avaliacao")
                };
                Logs(ticket).Add(Log("Avaliação", $"Nota {score}. {J.Str(sent, "descricao_avaliacao")}".Trim(),
                    J.Str(ticket, "nome_contato"), "#F1C40F", null));
                return J.Result(context, J.Base());
            }
        });

        // {chamadoLog: {chamado_id, observacao}}: a closed ticket is open again, with the reason in
        // its history.
        app.MapPost("api/chamado/reabrir", (HttpContext context, ServerState state) =>
        {
            var sent = J.Body(context)?["chamadoLog"] as JsonObject;
            lock (state.Lock)
            {
                var ticket = Ticket(state, context, J.Int(sent, "chamado_id"));
                if (ticket == null) return J.Error(context, 404, "Chamado não encontrado");
                if (Status(ticket) != Fechado) return J.Error(context, 400, "Só um chamado fechado pode ser reaberto");

                ticket["status_id"] = Aberto;
                Logs(ticket).Add(Log("Reabertura", J.Str(sent, "observacao"),
                    J.Str(sent, "contato") ?? J.Str(ticket, "nome_contato"), "#E67E22", null));
                return J.Result(context, J.Base());
            }
        });

        // CategoriaPrimariaResponse and CategoriaSecundariaResponse: {dropDown: [{id, text}]}.
        app.MapGet("api/categoria/primaria", (HttpContext context, ServerState state) =>
        {
            lock (state.Lock)
            {
                var answer = J.Base();
                answer["dropDown"] = new JsonArray(state.Categorias
                    .Select(c => (JsonNode)new JsonObject { ["id"] = J.Int(c, "id"), ["text"] = J.Str(c, "text") }).ToArray());
                return J.Result(context, answer);
            }
        });

        app.MapGet("api/categoria/secundaria", (HttpContext context, ServerState state, int? categoria_primaria_id) =>
        {
            lock (state.Lock)
            {
                var primary = state.Categorias.FirstOrDefault(c => J.Int(c, "id") == categoria_primaria_id);
                var answer = J.Base();
                answer["dropDown"] = primary?["secundarias"]?.DeepClone() ?? new JsonArray();
                return J.Result(context, answer);
            }
        });

        // The name of the device's machine profile as a JSON string; null when it has none.
        app.MapGet("api/perfil-maquina", (HttpContext context, ServerState state) =>
        {
            lock (state.Lock)
            {
                var profile = Profile(state, context);
                return J.Result(context, profile == null ? null : JsonValue.Create(J.Str(profile, "nome")));
            }
        });

        // [{descricao, expressao, valor, status}]: the profile's checks with the device's values.
        app.MapGet("api/perfil-maquina/validacoes", (HttpContext context, ServerState state) =>
        {
            lock (state.Lock)
            {
                return J.Result(context, Profile(state, context)?["validacoes"]?.DeepClone() ?? new JsonArray());
            }
        });

        // The remote support tool the help screen downloads: a placeholder file here.
        app.MapGet("api/dispositivo/ajuda/teamviewer", (ServerState state) =>
            DeviceRoutes.FileResult(state, "suporte-remoto.txt"));
    }

    private static void MapCount(WebApplication app, string name, Func<JsonObject, bool> select) =>
        app.MapGet("api/chamado/dash/" + name, (HttpContext context, ServerState state) =>
        {
            lock (state.Lock)
            {
                return J.Result(context, new JsonObject { ["contador"] = Mine(state, context).Count(select) });
            }
        });

    private static int Status(JsonObject ticket) => J.Int(ticket, "status_id") ?? 0;

    private static bool NotRated(JsonObject ticket) => Status(ticket) == Fechado && ticket["avaliacao"] == null;

    private static IEnumerable<JsonObject> Mine(ServerState state, HttpContext context) =>
        state.Chamados.Where(c => J.Int(c, "dispositivo_id") == J.Int(J.Device(context), "id"));

    private static JsonObject Ticket(ServerState state, HttpContext context, int? id) =>
        Mine(state, context).FirstOrDefault(c => id != null && J.Int(c, "id") == id);

    private static JsonArray Logs(JsonObject ticket)
    {
        ticket["logs"] ??= new JsonArray();
        return (JsonArray)ticket["logs"];
    }

    private static JsonObject Profile(ServerState state, HttpContext context)
    {
        var id = J.Int(J.Device(context), "perfil_maquina_id");
        return state.PerfisMaquina.FirstOrDefault(p => id != null && J.Int(p, "id") == id);
    }

    /// <summary>
    /// Filtro: filtro_status 1 to 4 is that status, 5 (my tickets) every ticket not closed, 6 the
    /// closed ones not rated, anything else all; the category and technician fields match when
    /// they are "__all__" or equal.
    /// </summary>
    private static bool Matches(JsonObject ticket, JsonObject filter)
    {
        var status = J.Int(filter, "filtro_status") ?? 0;
        var byStatus = status switch
        {
            >= Aberto and <= Fechado => Status(ticket) == status,
            FiltroMeusChamados => Status(ticket) != Fechado,
            FiltroNaoAvaliados => NotRated(ticket),
            _ => true
        };
        return byStatus
            && Is(filter, "filtro_categoria_primaria_id", J.Str(ticket, "categoria_primaria_id"))
            && Is(filter, "filtro_categoria_secundaria_id", J.Str(ticket, "categoria_secundaria_id"))
            && Is(filter, "filtro_tecnico", J.Str(ticket, "tecnico"));
    }

    private static bool Is(JsonObject filter, string name, string value)
    {
        var wanted = J.Str(filter, name);
        return string.IsNullOrEmpty(wanted) || wanted == "__all__" || wanted == value;
    }

    /// <summary>
    /// ListaChamado: the page asked for (the last one when past it) of the selected tickets of the
    /// device, ordered by the "sort" field, with Laravel's paginate block.
    /// </summary>
    private static IResult Page(HttpContext context, ServerState state, Func<JsonObject, bool> select)
    {
        var query = context.Request.Query;
        var sort = string.IsNullOrEmpty(query["sort"]) ? "id" : query["sort"].ToString();
        var page = int.TryParse(query["page"], out var p) && p > 0 ? p : 1;
        var perPage = int.TryParse(query["per_page"], out var n) && n > 0 ? n : 15;
        lock (state.Lock)
        {
            var tickets = Mine(state, context).Where(select)
                .OrderBy(c => J.Int(c, sort)).ThenBy(c => J.Str(c, sort), StringComparer.Ordinal).ToList();
            if (query["desc"] == "true") tickets.Reverse();
            if (query["paginate"] == "false") perPage = Math.Max(tickets.Count, 1);

            var total = tickets.Count;
            var lastPage = Math.Max(1, (total + perPage - 1) / perPage);
            page = Math.Min(page, lastPage);
            var items = tickets.Skip((page - 1) * perPage).Take(perPage).ToList();
            return J.Result(context, new JsonObject
            {
                ["lista"] = new JsonArray(items.Select(c => (JsonNode)View(state, c)).ToArray()),
                ["meta"] = new JsonObject
                {
                    ["paginate"] = new JsonObject
                    {
                        ["current_page"] = page,
                        ["last_page"] = lastPage,
                        ["from"] = total == 0 ? 0 : (page - 1) * perPage + 1,
                        ["to"] = (page - 1) * perPage + items.Count,
                        ["total"] = total
                    }
                }
            });
        }
    }

    /// <summary>A ticket as the Chamado model reads it, with its categories' names.</summary>
    private static JsonObject View(ServerState state, JsonObject ticket)
    {
        var view = (JsonObject)ticket.DeepClone();
        foreach (var kept in new[] { "dispositivo_id", "logs", "avaliacao", "visualizacoes" })
        {
            view.Remove(kept);
        }

        var primary = state.Categorias.FirstOrDefault(c => J.Int(c, "id") == J.Int(ticket, "categoria_primaria_id"));
        var secondary = state.Categorias.SelectMany(c => (c["secundarias"] as JsonArray)?.OfType<JsonObject>() ?? [])
            .FirstOrDefault(c => J.Int(c, "id") == J.Int(ticket, "categoria_secundaria_id"));
        view["categoria_primaria"] = J.Str(primary, "text");
        view["categoria_secundaria"] = J.Str(secondary, "text");
        return view;
    }

    private static JsonObject Log(string title, string text, string name, string color, string link) => new JsonObject
    {
        ["titulo"] = title,
        ["texto"] = text,
        ["nome"] = name,
        ["cor"] = color,
        ["data"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
        ["link"] = link
    };

    private static string Since(string date)
    {
        if (!DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out var when)) return string.Empty;
        var span = DateTime.Now - when;
        return span.TotalMinutes < 1 ? "agora"
            : span.TotalHours < 1 ? $"há {(int)span.TotalMinutes} min"
            : span.TotalDays < 1 ? $"há {(int)span.TotalHours} h"
            : $"há {(int)span.TotalDays} dias";
    }

    /// <summary>
    /// The body's object under the given name: from the JSON body, or from the multipart field of
    /// that name, with the multipart file "anexo".
    /// </summary>
    private static async Task<(JsonObject Sent, IFormFile File)> ReadAsync(HttpContext context, string name)
    {
        if (!context.Request.HasFormContentType)
        {
            return (J.Body(context)?[name] as JsonObject, null);
        }

        var form = await context.Request.ReadFormAsync();
        return ((J.Parse(form[name]) as JsonObject)?[name] as JsonObject, form.Files["anexo"]);
    }

    /// <summary>
    /// Keeps an attachment in the files folder; its link ({base}arquivos/...) or null without one.
    /// </summary>
    private static async Task<string> SaveAsync(ServerState state, IFormFile file)
    {
        if (file == null) return null;

        var name = $"anexo-{Guid.NewGuid():N}-{Path.GetFileName(file.FileName)}";
        Directory.CreateDirectory(state.FilesPath);
        using (var stream = File.Create(Path.Combine(state.FilesPath, name)))
        {
            await file.CopyToAsync(stream);
        }
        return "{base}arquivos/" + Uri.EscapeDataString(name);
    }
}
