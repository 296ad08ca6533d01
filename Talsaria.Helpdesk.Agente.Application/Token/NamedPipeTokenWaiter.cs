/*
 * Receives a token and an identifier over a named pipe and saves them to the configuration.
 * WaitTokenAsync creates an inbound server pipe and waits for a client to connect. It then reads
 * one message, parses it as JSON into a TokenInstallationDTO, and stores the token followed by the
 * identifier. Errors, including cancellation, are logged rather than thrown.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.IO.Pipes;
using System.Text;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class NamedPipeTokenWaiter : ITokenWaiter
    {
        private const string DEFAULT_PIPE_NAME = "Talsaria.Helpdesk.Agente.Service.TokenPipe";
        private readonly IConfiguracaoService _configuracaoService;
        private readonly ILogger<NamedPipeTokenWaiter> _logger;
        private string _pipeName = DEFAULT_PIPE_NAME;
        public NamedPipeTokenWaiter(IConfiguracaoService configuracaoService, ILogger<NamedPipeTokenWaiter> logger)
        {
            ArgumentNullException.ThrowIfNull(configuracaoService, nameof(configuracaoService));
            _configuracaoService = configuracaoService;
            _logger = logger;
        }

        public async Task<bool> ShouldWaitTokenAsync()
        {
            var config = await _configuracaoService.GetAsync();
            // Unlike the registry and macOS waiters, only a missing token triggers a wait here; a
            // missing identifier alone does not.
            return config?.Token == null;
        }

        public async Task<TokenInstallationDTO> WaitTokenAsync(CancellationToken cancellationToken)
        {
            var result = new TokenInstallationDTO();
            try
            {
                // The pipe is disposed at the end of each call, so every wait creates a fresh
                // server instance under the same name.
                using (NamedPipeServerStream waitTokenPipeline = new NamedPipeServerStream(_pipeName, PipeDirection.In))
                {
                    _logger.LogInformation(Resources.MSG_PIPE_WAITING_CONNECTION, _pipeName);
                    await waitTokenPipeline.WaitForConnectionAsync(cancellationToken);
                    _logger.LogInformation(Resources.MSG_PIPE_WAITING_DATA, _pipeName);
                    var buffer = new byte[512];
                    // A single read of at most 512 bytes is decoded as the whole message.
                    var messageBytes = await waitTokenPipeline.ReadAsync(buffer, 0, buffer.Length, cancellationToken);
                    // Zero bytes means the client disconnected without writing; the empty DTO is
                    // returned and nothing is saved.
                    if (messageBytes > 0)
                    {
                        var messageReceived = Encoding.UTF8.GetString(buffer, 0, messageBytes);
                        _logger.LogInformation(Resources.MSG_PIPE_RECEIVED_DATA, _pipeName, $"{messageBytes} bytes");
                        result = JsonConvert.DeserializeObject<TokenInstallationDTO>(messageReceived);
                        await _configuracaoService.UpdateTokenAsync(result.Token);
                        await _configuracaoService.UpdateIdentifierAsync(result.Identifier);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including cancellation of the wait, ends here. The method then
                // returns whatever result held at that point, which by default is the empty DTO.
                _logger.LogError(ex, Resources.MSG_PIPE_RECEIVE_TOKEN_ERROR, _pipeName);
            }

            return result;
        }
    }
}
