/*
 * Acts as an inactivity watchdog for the WebSocket connection: a timer starts when the client
 * connects, restarts on every text message, and disconnects the client if it elapses. The period
 * starts at 300000 ms, five minutes. An incoming event replaces the period with its tempo value
 * and restarts the timer. Subscriptions to the timer and client events are made in the constructor
 * and removed in Dispose.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers
{
    public class TimeWebSocketHandler : IEventWebSocketHandler, IDisposable
    {
        private readonly ILogger<TimeWebSocketHandler> _logger;
        private readonly IAsyncTimer _timer;
        private readonly IEventWebSocketClient _webSocketClient;
        /// <summary>
        /// Read each time the timer is started, so a new value from HandleAsync applies to that
        /// restart and every later one; it serves as both the first delay and the repeat period.
        /// </summary>
        private int _interval = 300000;

        public TimeWebSocketHandler(ILogger<TimeWebSocketHandler> logger, IAsyncTimer timer, IEventWebSocketClient webSocket)
        {
            ArgumentNullException.ThrowIfNull(timer);
            ArgumentNullException.ThrowIfNull(webSocket);
            ArgumentNullException.ThrowIfNull(logger);
            this._timer = timer;
            this._webSocketClient = webSocket;
            this._logger = logger;
            this._timer.TimerElapsed += Timer_TimerElapsed;
            this._webSocketClient.ReceiveText += WebSocket_ReceiveText;
            this._webSocketClient.Connected += WebSocket_Connected;
            this._webSocketClient.Disconnected += WebSocket_Disconnected;
        }

        private async void Timer_TimerElapsed(object sender, TimerElapsedEventArgs e)
        {
            // Elapsing means one full interval passed without any text since the timer was last
            // started.
            await this._webSocketClient.DisconnectAsync();
        }

        private async void WebSocket_Connected(object sender, EventArgs e)
        {
            await this._timer.StartAsync(TimeSpan.FromMilliseconds(this._interval), TimeSpan.FromMilliseconds(this._interval));
        }

        private async void WebSocket_Disconnected(object sender, EventArgs e)
        {
            await this._timer.StopAsync();
        }

        private async void WebSocket_ReceiveText(object sender, string message)
        {
            // Stopping before starting resets the countdown, so each message gives the connection
            // a fresh full interval.
            await this._timer.StopAsync();
            await this._timer.StartAsync(TimeSpan.FromMilliseconds(this._interval), TimeSpan.FromMilliseconds(this._interval));
        }

        public async Task HandleAsync(EventoWebSocketDTO eventoWebSocketDTO)
        {
            this._logger.LogInformation("Recebido tempo: " + eventoWebSocketDTO.tempo);
            // Taken as milliseconds by the starts below, so a tempo of 60000 gives a one-minute
            // inactivity limit.
            this._interval = eventoWebSocketDTO.tempo;
            await this._timer.StopAsync();
            await this._timer.StartAsync(TimeSpan.FromMilliseconds(this._interval), TimeSpan.FromMilliseconds(this._interval));
        }

        #region Dispose
        public void Dispose()
        {
            // Detaches all four handlers so the timer and client no longer call into this
            // instance; the timer itself is not stopped here.
            this._timer.TimerElapsed -= Timer_TimerElapsed;
            this._webSocketClient.ReceiveText -= WebSocket_ReceiveText;
            this._webSocketClient.Connected -= WebSocket_Connected;
            this._webSocketClient.Disconnected -= WebSocket_Disconnected;
        }
        #endregion


    }
}
