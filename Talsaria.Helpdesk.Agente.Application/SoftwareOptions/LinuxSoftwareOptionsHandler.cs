/*
 * Handles the agent's startup options on Linux. It registers a -t/--token option on the shared
 * command-line parser, then branches on what the parse and the stored configuration show. With a
 * token, it runs the command-line token install and, when that returns 1, records whether the
 * Getscreen systemd unit exists and exports environment variables. Without a token, a literal -g
 * argument prints the stored Getscreen flag as 1 or 0; otherwise a missing stored token prints
 * install instructions. The result is the process exit code, which is 0 when no branch sets one.
 */
using Fclp;
using Talsaria.Helpdesk.Agente.Application.Console;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Token;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.SoftwareEnvironment;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Reflection;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareOptions
{
    public class LinuxSoftwareOptionsHandler : ISoftwareOptionsHandler
    {
        /// <summary>
        /// Compared case-insensitively against systemctl unit names in IsGetscreenInstalled.
        /// </summary>
        private const string SYSTEMCTL_GETSCREEN_NAME = "getscreen.me.service";
        /// <summary>
        /// Matched by exact, case-sensitive equality against each raw argument rather than through
        /// the parser, so forms such as --g or -G do not trigger the query.
        /// </summary>
        private const string GETSCREEN_INSTALLED_QUERY_FLAG = "-g";

        private readonly IConsole _console;
        private readonly IConfiguracaoService _configuracaoService;
        private readonly IInstallTokenCommandLine _installTokenCommandLine;
        private readonly IEnvironmentVariableManager _environmentVariableManager;
        private readonly IFluentCommandLineParser _fluentCommandLineParser;
        private readonly ILinuxServiceManager _linuxServiceManager;

        public LinuxSoftwareOptionsHandler(IConsole console,
            IEnvironmentVariableManager environmentVariableManager,
            IConfiguracaoService configuracaoService,
            IFluentCommandLineParser fluentCommandLineParser,
            IInstallTokenCommandLine installTokenCommandLine,
            ILinuxServiceManager linuxServiceManager)
        {
            ArgumentNullException.ThrowIfNull(console);
            ArgumentNullException.ThrowIfNull(configuracaoService);
            ArgumentNullException.ThrowIfNull(installTokenCommandLine);
            ArgumentNullException.ThrowIfNull(fluentCommandLineParser);
            ArgumentNullException.ThrowIfNull(environmentVariableManager);
            ArgumentNullException.ThrowIfNull(linuxServiceManager);

            _console = console;
            _configuracaoService = configuracaoService;
            _fluentCommandLineParser = fluentCommandLineParser;
            _installTokenCommandLine = installTokenCommandLine;
            _environmentVariableManager = environmentVariableManager;
            _linuxServiceManager = linuxServiceManager;
        }

        public async Task<int> HandleOptionsAsync(string[] args)
        {
            var exitCode = 0;
            string token = null;
            // The callback assigns the captured local, so token is set only once Parse below runs
            // and stays null if -t/--token is absent.
            _fluentCommandLineParser.Setup<string>('t', "token").Callback(value => token = value);

            _fluentCommandLineParser.Parse(args);

            if (!string.IsNullOrEmpty(token))
            {
                System.Console.WriteLine(Resources.MSG_INSTALLING_TOKEN + " " + token);
                exitCode = (int)ExitEnum.ComErro;

                // The follow-up steps run only when the install call returns 1; any other value is
                // returned unchanged as the exit code.
                exitCode = await _installTokenCommandLine.InstallTokenAsync();
                if (exitCode == 1)
                {
                    var isGetscreenInstalled = IsGetscreenInstalled();
                    await _configuracaoService.UpdateGetscreenStatusAsync(isGetscreenInstalled);

                    _environmentVariableManager.Export("environmentvars");
                }
            }
            else
            {
                var currentConfig = await _configuracaoService.GetAsync();

                // A null args array counts as no -g flag.
                if (args?.Any(x => x.Equals(GETSCREEN_INSTALLED_QUERY_FLAG)) ?? false)
                {
                    // Prints 1 only when a configuration exists and its flag is true; a missing
                    // configuration prints 0.
                    _console.WriteLine(currentConfig?.GetScreenInstalado == true ? "1" : "0");

                    exitCode = (int)ExitEnum.ApenasAjuda;
                }
                else
                {
                    // Reached with no token argument and no -g query; a null configuration and an
                    // empty stored token both take this branch.
                    if (string.IsNullOrEmpty(currentConfig?.Token))
                    {
                        // Builds the path shown in the install hint from the base directory and
                        // the entry assembly's simple name, e.g. /opt/agent/ plus Agent gives
                        // /opt/agent/Agent.
                        var exeName = Path.Combine(AppContext.BaseDirectory, Assembly.GetEntryAssembly().GetName().Name);

                        _console.WriteLine(Resources.MSG_TOKEN_NOT_FOUND);
                        _console.WriteLine(string.Format(Resources.MSG_INSTALL_OPTION, exeName));

                        exitCode = (int)ExitEnum.ComErro;
                    }
                }
            }

            return exitCode;
        }

        /// <summary>
        /// True when any unit listed by the service manager matches the Getscreen unit name,
        /// ignoring case.
        /// </summary>
        private bool IsGetscreenInstalled()
        {
            return _linuxServiceManager.ListServices().Any(x => string.Equals(x.Unit, SYSTEMCTL_GETSCREEN_NAME, StringComparison.OrdinalIgnoreCase));
        }
    }
}
