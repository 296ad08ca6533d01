// Stand-in of the helpdesk server: records each request before it is answered and turns away device
// routes that come without a known device token (401, empty body).
namespace HelpdeskServer.Store;

public static class RequestRecorder
{
    public static async Task InvokeAsync(HttpContext context, Func<Task> next)
    {
        var route = Paths.Normalize(context.Request.Path);
        if (Paths.IsTestRoute(route))
        {
            await next();
            return;
        }

        string text;
        // Kept readable, so a route can still read a multipart form.
        context.Request.EnableBuffering();
        using (var reader = new StreamReader(context.Request.Body, leaveOpen: true))
        {
            text = await reader.ReadToEndAsync();
        }
        context.Request.Body.Position = 0;
        var body = J.Parse(text);
        var token = context.Request.Headers["Token"].ToString();
        var state = context.RequestServices.GetRequiredService<ServerState>();
        var store = context.RequestServices.GetRequiredService<ReceivedStore>();

        var entry = new ReceivedEntry
        {
            Method = context.Request.Method,
            Route = route,
            Query = context.Request.QueryString.Value,
            Token = token,
            Body = body,
            Text = body == null && text.Length > 0 ? text : null
        };
        // Kept when the answer starts, so a caller that got the answer finds the entry.
        context.Response.OnStarting(() =>
        {
            entry.Status = context.Response.StatusCode;
            store.Add(entry);
            return Task.CompletedTask;
        });

        context.Items["body"] = body;
        context.Items["device"] = state.DeviceByToken(token);

        if (context.Items["device"] == null && Paths.NeedsDeviceToken(route))
        {
            context.Response.StatusCode = StatusCodes.Status401Unauthorized;
            return;
        }

        await next();
    }
}
