using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.SilentInstall
{
    /// <summary>
    /// Queues the events as they arrive and processes them one at a time on a background task, so
    /// two installs never run together. An event the handler cannot take now goes back to the end
    /// of the queue and the next try waits RETRY_INTERVAL.
    /// </summary>
    public class SilentInstallManager : ISilentInstallManager
    {
        public static readonly TimeSpan RETRY_INTERVAL = TimeSpan.FromMinutes(1);

        private readonly Channel<SilentInstallEvent> _events = Channel.CreateUnbounded<SilentInstallEvent>();
        private readonly ISilentInstallEventProcessorHandler _handler;
        private readonly ILogger<SilentInstallManager> _logger;
        private CancellationTokenSource _tokenSource;

        public SilentInstallManager(ISilentInstallEventProcessorHandler handler, ILogger<SilentInstallManager> logger)
        {
            ArgumentNullException.ThrowIfNull(handler);
            ArgumentNullException.ThrowIfNull(logger);

            _handler = handler;
            _logger = logger;
        }

        public void AddEvent(SilentInstallEvent silentInstallEvent)
        {
            _events.Writer.TryWrite(silentInstallEvent);
        }

        /// <summary>
        /// Calling it while the events are already being processed does nothing.
        /// </summary>
        public void StartProcessEvents()
        {
            if (_tokenSource is not null)
                return;

            _tokenSource = new CancellationTokenSource();
            var token = _tokenSource.Token;
            _ = Task.Run(() => ProcessEventsAsync(token));

            _logger.LogInformation(Resources.MSG_SILENT_INSTALL_EVENTS_PROCESSING_STARTED);
        }

        /// <summary>
        /// The event being processed is finished; the ones still queued wait for the next start.
        /// </summary>
        public void StopProcessEvents()
        {
            _tokenSource?.Cancel();
            _tokenSource = null;
        }

        private async Task ProcessEventsAsync(CancellationToken token)
        {
            try
            {
                await foreach (var silentInstallEvent in _events.Reader.ReadAllAsync(token))
                {
                    _logger.LogInformation(Resources.MSG_PROCESSING_EVENT_ID, silentInstallEvent.Type, silentInstallEvent.WingetId);
                    try
                    {
                        if (await _handler.ProcessEventAsync(silentInstallEvent))
                        {
                            _logger.LogInformation(Resources.MSG_PROCESSING_EVENT_SILENT_INSTALL_FINISHED, silentInstallEvent.WingetId);
                        }
                        else
                        {
                            _events.Writer.TryWrite(silentInstallEvent);
                            await Task.Delay(RETRY_INTERVAL, token);
                        }
                    }
                    catch (OperationCanceledException) when (token.IsCancellationRequested)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        // A failed event is dropped; the ones after it are still processed.
                        await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_PROCESS_SILENT_INSTALL_EVENT, silentInstallEvent.WingetId);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
