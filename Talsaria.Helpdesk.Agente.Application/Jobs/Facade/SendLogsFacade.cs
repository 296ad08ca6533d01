using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    /// <summary>
    /// Sends the errors saved in the local database (Log table) to the server in one request and
    /// removes the ones sent; a failed send keeps them for the next time.
    /// </summary>
    public class SendLogsFacade : ISendLogsFacade
    {
        private readonly ILogService _logService;
        private readonly ISendLogAPI _sendLogAPI;
        private readonly ILogger<SendLogsFacade> _logger;

        public SendLogsFacade(ILogService logService, ISendLogAPI sendLogAPI, ILogger<SendLogsFacade> logger)
        {
            ArgumentNullException.ThrowIfNull(logService);
            ArgumentNullException.ThrowIfNull(sendLogAPI);
            ArgumentNullException.ThrowIfNull(logger);

            _logService = logService;
            _sendLogAPI = sendLogAPI;
            _logger = logger;
        }

        public async Task SendLogsAsync()
        {
            try
            {
                var logs = (await _logService.GetAllAsync()).ToList();
                if (!logs.Any())
                {
                    _logger.LogInformation(Resources.MSG_NO_LOGS_TO_SEND);
                    return;
                }

                _logger.LogInformation(Resources.MSG_SENDING_LOGS_TO_API);
                await _sendLogAPI.SendLog(logs.Select(x => x.Mensagem));

                // Only the rows read above are removed, so errors saved meanwhile wait for the
                // next send.
                foreach (var log in logs)
                {
                    await _logService.RemoveAsync(log);
                }
            }
            catch (Exception ex)
            {
                // Logged only, not saved, so a server that is down does not add a row per try.
                _logger.LogError(ex, Resources.MSG_FAILED_SEND_LOGS_TO_API);
            }
        }
    }
}
