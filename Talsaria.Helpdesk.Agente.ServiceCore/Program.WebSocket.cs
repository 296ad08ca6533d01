using System.Net.WebSockets;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.ServiceCore;

/// <summary>
/// The agent's event socket: it connects to the address the resolver gives, hands every event the
/// server sends to the processor, and connects again whenever the connection drops, until the
/// agent stops.
/// </summary>
public partial class Program
{
    /// <summary>
    /// Wait before connecting again after the connection dropped or could not be made.
    /// </summary>
    public static readonly TimeSpan WEBSOCKET_RECONNECT_DELAY = TimeSpan.FromSeconds(5);

    /// <summary>
    /// How often an open connection is looked at, in case it ended without a close from either side.
    /// </summary>
    private static readonly TimeSpan WEBSOCKET_STATE_CHECK = TimeSpan.FromSeconds(5);

    public static async Task RunWebSocketLoopAsync(IServiceProvider services, CancellationToken token)
    {
        var logger = services.GetRequiredService<ILogger<Program>>();
        var addressResolver = services.GetRequiredService<IWebSocketAddressResolver>();
        var whiteList = services.GetRequiredService<IWebSocketMessageWhiteList>();
        var client = services.GetRequiredService<IEventWebSocketClient>();
        // Built once, before the first connection, so the handlers that watch the client (the
        // time handler) are subscribed when it connects.
        var processor = services.GetRequiredService<IWebSocketProcessor>();

        TaskCompletionSource closed = null;
        EventHandler<string> received = async (_, message) => await ProcessWebSocketMessageAsync(message, whiteList, processor, logger);
        EventHandler connected = (_, _) => logger.LogInformation(Resources.MSG_WEBSOCKET_CONNECTION_OPEN);
        EventHandler disconnected = (_, _) =>
        {
            logger.LogInformation(Resources.MSG_WEBSOCKET_SERVER_CLOSED);
            closed?.TrySetResult();
        };
        EventHandler<Exception> error = (_, exception) => logger.LogError(exception, Resources.MSG_WEBSOCKET_ERROR);

        client.ReceiveText += received;
        client.Connected += connected;
        client.Disconnected += disconnected;
        client.Error += error;

        try
        {
            string lastAddress = null;
            while (!token.IsCancellationRequested)
            {
                try
                {
                    var address = await addressResolver.GetWebSocketAddress();
                    if (lastAddress is not null && lastAddress != address)
                    {
                        logger.LogInformation(Resources.MSG_WEBSOCKET_URL_CHANGED);
                    }
                    lastAddress = address;

                    closed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                    var state = await client.ConnectAsync(address);

                    if (state == WebSocketState.Open)
                    {
                        // Until the server, the time handler or the network ends the connection.
                        while (client.State == WebSocketState.Open && !closed.Task.IsCompleted)
                        {
                            await Task.WhenAny(closed.Task, Task.Delay(WEBSOCKET_STATE_CHECK, token));
                            token.ThrowIfCancellationRequested();
                        }
                    }
                    else
                    {
                        logger.LogWarning(Resources.MSG_WEBSOCKET_CONNECTION_FAILURE, state);
                    }

                    await Task.Delay(WEBSOCKET_RECONNECT_DELAY, token);
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    break;
                }
                catch (Exception ex)
                {
                    // A failed address lookup or connection is tried again after the delay.
                    logger.LogError(ex, Resources.MSG_WEBSOCKET_CONNECTION_FAILURE, client.State);
                    try
                    {
                        await Task.Delay(WEBSOCKET_RECONNECT_DELAY, token);
                    }
                    catch (OperationCanceledException)
                    {
                        break;
                    }
                }
            }
        }
        finally
        {
            logger.LogInformation(Resources.MSG_WEBSOCKET_FINISHING);
            processor.NotifyToStop();
            client.ReceiveText -= received;
            client.Connected -= connected;
            client.Disconnected -= disconnected;
            client.Error -= error;
            await client.DisconnectAsync();
        }
    }

    /// <summary>
    /// Whitelisted messages ("ping") only keep the connection alive; any other text is an event.
    /// Events run one beside the other, so a long one (a network scan) does not hold up the rest; a
    /// failed event is logged and the socket goes on.
    /// </summary>
    private static async Task ProcessWebSocketMessageAsync(string message, IWebSocketMessageWhiteList whiteList, IWebSocketProcessor processor, ILogger logger)
    {
        if (whiteList.ShouldIgnore(message))
            return;

        try
        {
            var evento = JsonSerializer.Deserialize<EventoWebSocketDTO>(message);
            logger.LogInformation(Resources.MSG_WEBSOCKET_RECEIVED_MESSAGE, evento.tipo_evento_id);

            await processor.ProcessAsync(evento.tipo_evento_id, evento);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, Resources.MSG_WEBSOCKET_MESSAGE_NOT_HANDLED, message);
        }
    }
}
