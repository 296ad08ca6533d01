/*
 * Runs trigger scripts on Windows through cmd.exe, supplying only the tool name and the argument
 * string to the shared script trigger processor.
 */
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Microsoft.Extensions.Logging;
using System.IO.Abstractions;

namespace Talsaria.Helpdesk.Agente.Application.Trigger
{
    public class WindowsRunScriptTriggerProcessor :  BaseRunScriptTriggerProcessor
    {
        public WindowsRunScriptTriggerProcessor(
            IAlertAPI alertAPI,
            IFileSystem fileSystem,
            ICurrentProcess currentProcess,
            IProcessHelper processHelper,
            ILogger<BaseRunScriptTriggerProcessor> logger) : base(
                alertAPI, 
                fileSystem,
                currentProcess,
                processHelper, 
                logger)
        {
        }

        protected override string GetToolName()
        {
            return "cmd.exe";
        }

        /// <summary>
        /// cmd /C runs the given command and then exits. For example, the path C:\scripts\a.bat
        /// gives the arguments "/C C:\scripts\a.bat".
        /// </summary>
        protected override string GetArgs(string path)
        {
            return $"/C {path}";
        }
    }
}
