/*
 * Contract for listing, checking, starting and killing operating-system processes, built on
 * System.Diagnostics.Process, with an OutputReceived event that carries output text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Versioning;
using System.Text;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers
{
    public interface IProcessHelper
    {
        event EventHandler<string> OutputReceived;

        Process[] GetAllProcess();
        bool IsProcessRunning(string name);
        /// <summary>
        /// environmentVariables and outputEncoding are optional and default to null; captured text
        /// and the exit code come back through out parameters alongside the bool.
        /// </summary>
        bool LaunchProcess(string path, string args, int timeout, out string output, out string errors, out int exitCode, Dictionary<string, string> environmentVariables = null, Encoding outputEncoding = null);
        /// <summary>
        /// This overload takes no timeout, captures no output and returns nothing.
        /// </summary>
        void LaunchProcess(string path, string args, bool useShellExecute);
        bool KillProcess(string name);
        void KillAllProcess(string name);
    }
}
