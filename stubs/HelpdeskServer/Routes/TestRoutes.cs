// Stand-in of the helpdesk server: routes for tests, to read what the server was sent and to push
// events to the agents' sockets. Not recorded, and open without a token.
using System.Text.Json.Nodes;
using HelpdeskServer.Store;

namespace HelpdeskServer.Routes;

public static class TestRoutes
{
    public static void MapTestRoutes(this WebApplication app)
    {
        // ?route=api/alerta/windows&method=POST (both optional; the route without a leading slash
        // or with one, any case). Socket messages have the method "WS" and the socket's path.
        app.MapGet("test/received", (ReceivedStore store, string route, string method) =>
            J.Raw(new JsonArray(store.Find(route, method).Select(e => e.ToJson()).ToArray<JsonNode>())));

        app.MapDelete("test/received", (ReceivedStore store) =>
        {
            store.Clear();
            return Results.NoContent();
        });

        // The body is sent as it is, as one text message, to every connected agent socket, or with
        // ?token=... only to the sockets of that device token.
        app.MapPost("test/events", async (HttpContext context, AgentSockets sockets, string token) =>
        {
            using var reader = new StreamReader(context.Request.Body);
            var text = await reader.ReadToEndAsync();
            if (string.IsNullOrWhiteSpace(text)) return Results.BadRequest();
            var sent = await sockets.SendAsync(text, token);
            return J.Raw(new JsonObject { ["sent"] = sent });
        });

        app.MapGet("test/sockets", (AgentSockets sockets) =>
            J.Raw(new JsonArray(sockets.Describe().ToArray<JsonNode>())));

        // The devices as the server now holds them, seed and installed ones.
        app.MapGet("test/devices", (ServerState state) =>
        {
            lock (state.Lock)
            {
                return J.Raw(new JsonArray(state.Dispositivos.Select(d => d.DeepClone()).ToArray()));
            }
        });
    }
}
