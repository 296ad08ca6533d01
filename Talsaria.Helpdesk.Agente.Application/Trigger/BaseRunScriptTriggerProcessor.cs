/*
 * Runs a monitoring trigger's script by writing it to a temporary file in the process root
 * directory and launching an external tool on it; subclasses supply the tool name and its argument
 * string. PerformTrigger is called by the base class's ProcessTriggerAsync, logs, and hands off to
 * RunScript. RunScript sends a critical alert instead of running when no extension is given, and
 * also when the launch throws or the tool returns a nonzero exit code. The temporary file name
 * depends only on the extension, so runs with the same extension use the same path.
 */
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Trigger
{
    public abstract class BaseRunScriptTriggerProcessor : BaseTriggerProcessor
    {
        /// <summary>
        /// Passed as the timeout argument to LaunchProcess on every script run.
        /// </summary>
        public const int SCRIPT_TIMEOUT = 60000;
        private readonly IFileSystem _fileSystem;
        private readonly ICurrentProcess _currentProcess;
        private readonly IProcessHelper _processHelper;

        public BaseRunScriptTriggerProcessor(IAlertAPI alertAPI, IFileSystem fileSystem, ICurrentProcess currentProcess, IProcessHelper processHelper, ILogger<BaseRunScriptTriggerProcessor> logger) : base(alertAPI, logger)
        {
            ArgumentNullException.ThrowIfNull(fileSystem);
            ArgumentNullException.ThrowIfNull(currentProcess);
            ArgumentNullException.ThrowIfNull(processHelper);
            this._fileSystem = fileSystem;
            this._currentProcess = currentProcess;
            this._processHelper = processHelper;
        }

        protected override async Task PerformTrigger(string serviceName, GatilhoMonitoramento trigger, TipoExtensaoScript? extension, string script)
        {
            this.Logger.LogInformation(Resources.MSG_RUNNING_RUN_SCRIPT_TRIGGER);
            await this.RunScript(extension, script, serviceName);
        }

        /// <summary>
        /// Subclasses return the executable to launch and the argument string built from the temp
        /// file path; both are read only after the script file has been written.
        /// </summary>
        protected abstract string GetToolName();
        protected abstract string GetArgs(string path);

        private async Task RunScript(TipoExtensaoScript? tipo, string script, string servico)
        {
            // Without an extension the temp file name cannot be built, so the run ends with a
            // critical alert and no file is written.
            if (!tipo.HasValue)
            {
                await this.SendAlert(string.Format("O serviço {0} parou, mas não foi possível executar o script. \nErro: {1}", servico, "Script sem extensão!"), "Erro no gatilho de executar script no fluxo de automação/monitoramento", GravidadeAlerta.Critical, TipoAlerta.ErroGatilhoAutomacao);
                return;
            }
            var errors = string.Empty;
            // The enum member's name becomes the file suffix, so a member named X gives
            // temp_script.X under the root directory.
            var path = this._fileSystem.Path.Combine(this._currentProcess.RootDirectory, $"temp_script.{Enum.GetName(typeof(TipoExtensaoScript), tipo)}");
            var exitCode = 0;
            // Line feeds are replaced with the platform newline, so on Windows "a\nb" is written
            // as "a\r\nb".
            this._fileSystem.File.WriteAllText(path, script.Replace("\n", Environment.NewLine));
            try
            {
                var args = this.GetArgs(path);
                var toolName = this.GetToolName();
                // Standard output is discarded; only the error text and exit code are kept for the
                // check below.
                this._processHelper.LaunchProcess(toolName, args, SCRIPT_TIMEOUT, out var _, out errors, out exitCode);
            }
            catch (Exception ex)
            {
                await this.Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_EXECUTE_SCRIPT);
                await this.SendAlert(string.Format("O serviço {0} parou, mas não foi possível executar o script. \nErro: {1}", servico, ex.ToString()), "Erro no gatilho de executar script no fluxo de automação/monitoramento", GravidadeAlerta.Critical, TipoAlerta.ErroGatilhoAutomacao);
            }
            // When LaunchProcess threw, exitCode is still 0, so this check does not send a second
            // alert after the one from the catch block.
            if (exitCode != 0)
            {
                await this.SendAlert(string.Format("O serviço {0} parou, mas não foi possível executar o script. \nErro: {1}", servico, errors), "Erro no gatilho de executar script no fluxo de automação/monitoramento", GravidadeAlerta.Critical, TipoAlerta.ErroGatilhoAutomacao);
            }
            // Also reached after a caught launch failure, because the catch does not rethrow; an
            // exception from WriteAllText ends the method before this point and goes up to
            // ProcessTriggerAsync.
            this._fileSystem.File.Delete(path);
        }
    }
}
