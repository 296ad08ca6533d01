using System.IO.Abstractions;
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Impersonation;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    /// <summary>
    /// Starts the agent's interface (Talsaria.Helpdesk.Agente.Interface.exe, in the agent's folder)
    /// in the logged-in user's session when it is not running; the service itself runs in a
    /// session without a desktop.
    /// </summary>
    [SupportedOSPlatform("Windows")]
    public class InterfaceLauncherFacade : IInterfaceLauncherFacade
    {
        public const string INTERFACE_NAME = "Talsaria.Helpdesk.Agente.Interface";

        private readonly IWindowsImpersonate _windowsImpersonate;
        private readonly IProcessHelper _processHelper;
        private readonly ICurrentProcess _currentProcess;
        private readonly IFileSystem _fileSystem;
        private readonly ILogger<InterfaceLauncherFacade> _logger;

        public InterfaceLauncherFacade(IWindowsImpersonate windowsImpersonate,
                                       IProcessHelper processHelper,
                                       ICurrentProcess currentProcess,
                                       IFileSystem fileSystem,
                                       ILogger<InterfaceLauncherFacade> logger)
        {
            ArgumentNullException.ThrowIfNull(windowsImpersonate);
            ArgumentNullException.ThrowIfNull(processHelper);
            ArgumentNullException.ThrowIfNull(currentProcess);
            ArgumentNullException.ThrowIfNull(fileSystem);
            ArgumentNullException.ThrowIfNull(logger);

            _windowsImpersonate = windowsImpersonate;
            _processHelper = processHelper;
            _currentProcess = currentProcess;
            _fileSystem = fileSystem;
            _logger = logger;
        }

        public async Task LaunchInterfaceAsync()
        {
            try
            {
                var path = _fileSystem.Path.Combine(_currentProcess.RootDirectory, $"{INTERFACE_NAME}.exe");
                if (_processHelper.IsProcessRunning(INTERFACE_NAME) || !_fileSystem.File.Exists(path))
                {
                    return;
                }

                _logger.LogInformation(Resources.MSG_LAUNCHING_INTERFACE, path);
                // Without a logged-in user there is no session to start it in; the next run tries
                // again.
                _windowsImpersonate.StartProcessAsCurrentUser(path, "\"" + path + "\"", _currentProcess.RootDirectory, true);
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_LAUNCH_INTERFACE);
            }
        }
    }
}
