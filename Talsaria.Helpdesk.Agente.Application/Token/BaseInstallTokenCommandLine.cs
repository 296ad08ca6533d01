/*
 * Runs the token installation step and turns its outcome into a Milestones code. InstallTokenAsync
 * reads the stored configuration. Only when no token is stored yet does it ask the subclass for a
 * client token and validate it. On success it exchanges that token for a device token and saves it
 * to the configuration. Validation runs before any device request, so an invalid token never
 * reaches the install API. Subclasses only supply where the token comes from.
 */
using Talsaria.Helpdesk.Agente.Application.Console;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Token;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Logging;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    public abstract class BaseInstallTokenCommandLine : IInstallTokenCommandLine
    {
        protected readonly IConsole Console;
        private readonly IConfiguracaoService _configuracaoService;
        private readonly ITokenValidator _tokenValidator;
        private readonly IHttpTokenRequest _httpTokenRequest;
        /// <summary>
        /// Typed to InstallTokenCommandLine, so every subclass logs under that category.
        /// </summary>
        private readonly ILogger<InstallTokenCommandLine> _logger;

        protected abstract Task<string> GetToken();
        public BaseInstallTokenCommandLine(
            IConsole console,
            IConfiguracaoService configuracaoService,
            ITokenValidator tokenValidator,
            IHttpTokenRequest httpTokenRequest,
            ILogger<InstallTokenCommandLine> logger)
        {
            ArgumentNullException.ThrowIfNull(console, nameof(console));
            ArgumentNullException.ThrowIfNull(configuracaoService, nameof(configuracaoService));
            ArgumentNullException.ThrowIfNull(tokenValidator, nameof(tokenValidator));
            ArgumentNullException.ThrowIfNull(httpTokenRequest, nameof(httpTokenRequest));
            ArgumentNullException.ThrowIfNull(logger, nameof(logger));
            Console = console;
            _configuracaoService = configuracaoService;
            _tokenValidator = tokenValidator;
            _httpTokenRequest = httpTokenRequest;
            _logger = logger;
        }

        public async Task<int> InstallTokenAsync()
        {
            var resultOperation = (int)Milestones.SUCCESS;

            // Read before the try block, so a failure loading the configuration propagates to the
            // caller instead of being mapped to a result code.
            var configuracao = await _configuracaoService.GetAsync();

            try
            {
                // A stored token made only of whitespace is not empty, so it still counts as
                // already installed.
                if (string.IsNullOrEmpty(configuracao.Token))
                {
                    var token = await GetToken(); 

                    var isValid = await _tokenValidator.ValidateTokenAsync(token);

                    Console.WriteLine(Environment.NewLine + (isValid ? Resources.MSG_TOKEN_STATUS_VALID : Resources.MSG_TOKEN_STATUS_INVALID) + Environment.NewLine);

                    if (isValid)
                    {
                        var deviceToken = await _httpTokenRequest.RequestHttpTokenAsync(token);
                        await _configuracaoService.UpdateTokenAsync(deviceToken);
                        resultOperation = (int)Milestones.SUCCESS;
                        Console.WriteLine(Resources.MSG_TOKEN_SUCESSFULLY_REGISTERED);
                    }
                    else
                    {
                        // An invalid token yields INVALID_OPTION_MENU, and nothing is saved.
                        resultOperation = (int)Milestones.INVALID_OPTION_MENU;
                    }
                }
                else
                {
                    resultOperation = (int)Milestones.PREVIOUS_INSTALLATY;
                    Console.WriteLine(Resources.MSG_TOKEN_ALREADY_REGISTERED);
                }
            }
            catch (ArgumentException ex)
            {
                // Argument errors are logged but not printed and map to VALIDATION_ERROR; this
                // clause must stay ahead of the general one to be reached.
                _logger.LogError(ex, ex.Message);
                resultOperation = (int)Milestones.VALIDATION_ERROR;
            }
            catch (Exception ex)
            {
                // Any other failure is shown on the console with its message, logged, and mapped
                // to ERROR.
                var message = string.Format(Resources.MSG_ERROR_OCURRED, ex.Message);
                Console.WriteLine(message);
                _logger.LogError(ex, Resources.MSG_INSTALL_TOKEN_FAILURE);
                resultOperation = (int)Milestones.ERROR;
            }

            return resultOperation;
        }
    }
}
