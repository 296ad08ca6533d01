using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Enums;
using Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket;

/// <summary>
/// The agent's event processor: each event type the server sends is mapped to its handler. The
/// handlers are requested by class name, as they are registered; types with no handler here (2, 3,
/// 4, 5 and 14) are only logged by the base class.
/// </summary>
public class EventWebSocketProcessor : BaseWebSocketCommandProcessor
{
    public EventWebSocketProcessor(IServiceProvider serviceProvider, ILogger<BaseWebSocketCommandProcessor> logger) : base(logger)
    {
        ArgumentNullException.ThrowIfNull(serviceProvider);

        AddHandler(TipoEvento.conexao_remota, serviceProvider.GetRequiredService<RemoteConnectionSocketHandler>());
        AddHandler(TipoEvento.reconecta_sessao, serviceProvider.GetRequiredService<ReconnectRemoteConnectionSocketHandler>());
        AddHandler(TipoEvento.nova_mensagem_chat_client, serviceProvider.GetRequiredService<NewMessageChatWebSocketHandler>());
        AddHandler(TipoEvento.download_arquivo, serviceProvider.GetRequiredService<DownloadFileWebSocketHandler>());
        AddHandler(TipoEvento.tempo, serviceProvider.GetRequiredService<TimeWebSocketHandler>());
        AddHandler(TipoEvento.pong_server, serviceProvider.GetRequiredService<PongWebSocketHandler>());
        AddHandler(TipoEvento.enviar_logs, serviceProvider.GetRequiredService<SendLogsWebSocketHandler>());
        AddHandler(TipoEvento.get_screen, serviceProvider.GetRequiredService<GetScreenWebSocketHandler>());
        AddHandler(TipoEvento.scanner_rede, serviceProvider.GetRequiredService<NetworkScanWebSocketHandler>());
        AddHandler(TipoEvento.acesso_remoto_aceito_vnc, serviceProvider.GetRequiredService<RemoteConnectionAcceptedWebSocketHandler>());
        AddHandler(TipoEvento.acesso_remoto_aceito_getscreen, serviceProvider.GetRequiredService<GetScreenAcceptedWebSocketHandler>());
        AddHandler(TipoEvento.acesso_remoto_recusado, serviceProvider.GetRequiredService<RemoteConnectionRejectedWebSocketHandler>());
        AddHandler(TipoEvento.dispositivo_programa_winget, serviceProvider.GetRequiredService<SilentInstallWebSocketHandler>());

        // The restart handler is registered only on Windows, Linux and macOS, each with its own
        // service name; PowerShell sessions exist only on Windows.
        var restartHandler = serviceProvider.GetService<BaseRestartServiceWebSocketHandler>();
        if (restartHandler is not null)
        {
            AddHandler(TipoEvento.reinicio_servico, restartHandler);
        }

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            AddHandler(TipoEvento.powershell, serviceProvider.GetRequiredService<PowershellWebSocketHandler>());
        }
    }
}
