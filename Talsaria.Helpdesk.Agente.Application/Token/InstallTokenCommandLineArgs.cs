/*
 * Supplies the client token for the shared installation step from the process's command-line
 * arguments instead of a prompt.
 */
using Fclp;
using Talsaria.Helpdesk.Agente.Application.CommandLine;
using Talsaria.Helpdesk.Agente.Application.Console;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Token;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Logging;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    public class InstallTokenCommandLineArgs : BaseInstallTokenCommandLine
    {
        private readonly ICommandLineInterface _commandLineInterface;
        private readonly IFluentCommandLineParser _fluentCommandLineParser;
        public InstallTokenCommandLineArgs(
            IConsole console,
            IConfiguracaoService configuracaoService,
            ITokenValidator tokenValidator,
            IHttpTokenRequest httpTokenRequest,
            IFluentCommandLineParser fluentCommandLineParser,
            ICommandLineInterface commandLineInterface,
            ILogger<InstallTokenCommandLine> logger) : base(console, configuracaoService, tokenValidator, httpTokenRequest, logger)
        {
            ArgumentNullException.ThrowIfNull(commandLineInterface, nameof(commandLineInterface));
            ArgumentNullException.ThrowIfNull(fluentCommandLineParser, nameof(fluentCommandLineParser));
            _commandLineInterface = commandLineInterface;
            _fluentCommandLineParser = fluentCommandLineParser;
        }

        protected override Task<string> GetToken()
        {
            // The arguments come from the injected ICommandLineInterface rather than being read
            // here directly.
            var args = _commandLineInterface.GetCommandLineArgs();

            string getToken = null;
            // Registers a string option with short name t and long name token, whose callback
            // stores its value. For example, "--token abc" or "-t abc" makes the method return
            // "abc".
            _fluentCommandLineParser.Setup<string>('t', "token")
                .Callback(value => getToken = value);

            // The callback runs only if the option is present; otherwise getToken stays null, and
            // null is passed on to validation.
            _fluentCommandLineParser.Parse(args);

            return Task.FromResult(getToken);
        }
    }
}
