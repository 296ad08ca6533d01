// Stand-in of the helpdesk server: small helpers to read the JSON it is sent and write its answers.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace HelpdeskServer.Store;

public static class J
{
    private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
    {
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };

    public static JsonNode Parse(string text)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        try
        {
            return JsonNode.Parse(text);
        }
        catch (JsonException)
        {
            return null;
        }
    }

    public static string Str(JsonObject o, string name) => o?[name] switch
    {
        null => null,
        JsonValue v when v.TryGetValue<string>(out var s) => s,
        var n => n.ToJsonString()
    };

    public static int? Int(JsonObject o, string name)
    {
        if (o?[name] is not JsonValue v) return null;
        if (v.TryGetValue<int>(out var i)) return i;
        return int.TryParse(v.ToString(), out i) ? i : null;
    }

    public static bool Bool(JsonObject o, string name) => o?[name] is JsonValue v && v.TryGetValue<bool>(out var b) && b;

    /// <summary>The parsed request body, as kept by RequestRecorder.</summary>
    public static JsonNode Body(HttpContext context) => context.Items["body"] as JsonNode;

    /// <summary>The device whose token came in the "Token" header, or null.</summary>
    public static JsonObject Device(HttpContext context) => context.Items["device"] as JsonObject;

    /// <summary>
    /// Writes the node as the answer. Seed strings may hold {base} (this server's http address,
    /// ending in "/") and {ws} (the same as a ws:// address); both are filled from the request.
    /// </summary>
    public static IResult Result(HttpContext context, JsonNode node, int status = 200)
    {
        var host = context.Request.Host.Value;
        var text = (node?.ToJsonString(Options) ?? "null")
            .Replace("{base}", $"{context.Request.Scheme}://{host}/")
            .Replace("{ws}", $"ws://{host}/");
        return Results.Content(text, "application/json; charset=utf-8", statusCode: status);
    }

    /// <summary>Writes the node as it is, without filling {base} and {ws}.</summary>
    public static IResult Raw(JsonNode node) =>
        Results.Content(node.ToJsonString(Options), "application/json; charset=utf-8");

    /// <summary>The common response fields (BaseResponseDTO); error_code 0 when all went well.</summary>
    public static JsonObject Base(int status = 200, string message = null) => new JsonObject
    {
        ["status_code"] = status,
        ["error_code"] = status == 200 ? 0 : status,
        ["error_msg"] = message
    };

    public static IResult Error(HttpContext context, int status, string message) => Result(context, Base(status, message), status);
}
