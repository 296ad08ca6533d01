/*
 * Runs trigger scripts on Linux by launching bash with the temp script path as its only argument.
 * Writing the file, launching, alerting and cleanup all come from BaseRunScriptTriggerProcessor.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using System.IO.Abstractions;

namespace Talsaria.Helpdesk.Agente.Application.Trigger
{
    public class LinuxRunScriptTriggerProcessor(IAlertAPI alertAPI, IFileSystem fileSystem, ICurrentProcess currentProcess, IProcessHelper processHelper, ILogger<BaseRunScriptTriggerProcessor> logger) : BaseRunScriptTriggerProcessor(alertAPI, fileSystem, currentProcess, processHelper, logger)
    {
        protected override string GetArgs(string path)
        {
            // The path is returned unchanged, so a file at /root/temp_script.X runs as bash
            // /root/temp_script.X.
            return path;
        }

        protected override string GetToolName()
        {
            return "bash";
        }
    }
}
