// Stand-in of the helpdesk server: the remote session routes of RemoteAccessAPI (apivnc/...) and the
// VNC host's session check of VncAPI (client/{name}, on TalsariaServer:VNCAddress).
using System.Text.Json.Nodes;
using HelpdeskServer.Store;

namespace HelpdeskServer.Routes;

public static class RemoteAccessRoutes
{
    public static void MapRemoteAccessRoutes(this WebApplication app)
    {
        // {session_id, token, accepted}: the session becomes "aceita" or "recusada".
        app.MapPost("apivnc/sessaoremota/responde-solicitacao", (HttpContext context, ServerState state) =>
        {
            var body = J.Body(context) as JsonObject;
            return SetSessionState(context, state, J.Int(body, "session_id"), J.Bool(body, "accepted") ? "aceita" : "recusada");
        });

        app.MapGet("apivnc/sessaoremota/finaliza/{id:int}", (HttpContext context, ServerState state, int id) =>
            SetSessionState(context, state, id, "finalizada"));

        // The accepted, unfinished session of that VNC client, or an empty answer.
        app.MapGet("client/{**name}", (HttpContext context, ServerState state, string name) =>
        {
            lock (state.Lock)
            {
                var session = state.SessoesRemotas.FirstOrDefault(s =>
                    J.Str(s, "cliente_vnc") == name && J.Str(s, "estado") == "aceita");
                return session == null ? Results.NoContent() : J.Result(context, session.DeepClone());
            }
        });
    }

    private static IResult SetSessionState(HttpContext context, ServerState state, int? id, string sessionState)
    {
        lock (state.Lock)
        {
            var deviceId = J.Int(J.Device(context), "id");
            var session = state.SessoesRemotas.FirstOrDefault(s => J.Int(s, "id") == id && J.Int(s, "dispositivo_id") == deviceId);
            if (session == null) return J.Error(context, 404, "Sessão não encontrada");
            session["estado"] = sessionState;
            return J.Result(context, J.Base());
        }
    }
}
