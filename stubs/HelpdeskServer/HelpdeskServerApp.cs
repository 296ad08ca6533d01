// Stand-in of the helpdesk server that commands the agents. Builds the app so that Program.cs and
// tests (in-process, e.g. with "--port 0") start the same server.
using HelpdeskServer.Routes;
using HelpdeskServer.Store;

namespace HelpdeskServer;

public static class HelpdeskServerApp
{
    /// <summary>
    /// Command line: --port N (listens on http://127.0.0.1:N) or --urls URL; --seed FILE (default
    /// seed.json beside the program); --files DIR (default files/ beside the program); --store FILE
    /// (also appends each request received, one JSON line each); --ping-seconds N (default 30).
    /// </summary>
    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory
        });
        var config = builder.Configuration;

        var port = config["port"];
        if (!string.IsNullOrEmpty(port))
        {
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        }
        else if (string.IsNullOrEmpty(config["urls"]))
        {
            builder.WebHost.UseUrls("http://127.0.0.1:5080");
        }

        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        builder.Services.Configure<HostOptions>(o => o.ShutdownTimeout = TimeSpan.FromSeconds(5));

        var seedPath = config["seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
        var filesPath = config["files"] ?? Path.Combine(AppContext.BaseDirectory, "files");
        var pingSeconds = int.TryParse(config["ping-seconds"], out var seconds) && seconds > 0 ? seconds : 30;

        builder.Services.AddSingleton(new ServerState(seedPath, filesPath));
        builder.Services.AddSingleton(new ReceivedStore(config["store"]));
        builder.Services.AddSingleton(s => new AgentSockets(
            s.GetRequiredService<ReceivedStore>(),
            s.GetRequiredService<IHostApplicationLifetime>(),
            TimeSpan.FromSeconds(pingSeconds)));

        var app = builder.Build();

        app.UseWebSockets();
        // Any WebSocket request, whatever its path, is taken as an agent's event socket.
        app.Use(async (context, next) =>
        {
            if (context.WebSockets.IsWebSocketRequest)
            {
                await context.RequestServices.GetRequiredService<AgentSockets>().AcceptAsync(context);
                return;
            }
            await next();
        });
        app.Use(RequestRecorder.InvokeAsync);

        app.MapInstallRoutes();
        app.MapDeviceRoutes();
        app.MapConfigurationRoutes();
        app.MapRemoteAccessRoutes();
        app.MapTicketRoutes();
        app.MapWindowsServiceRoutes();
        app.MapStoredRoutes();
        app.MapTestRoutes();

        return app;
    }
}
