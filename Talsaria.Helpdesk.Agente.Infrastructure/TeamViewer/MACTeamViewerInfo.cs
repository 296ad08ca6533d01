using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.TeamViewer;
using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.TeamViewer
{
    /// <summary>
    /// TeamViewer keeps its id as ClientID in its preferences, read with "defaults read".
    /// </summary>
    [SupportedOSPlatform("MacOS")]
    public class MACTeamViewerInfo : ITeamViewerInfo
    {
        private const string PREFERENCES = "/Library/Preferences/com.teamviewer.teamviewer.preferences";
        private const string NOT_INSTALLED = "-1";

        private readonly IProcessHelper _processHelper;

        public MACTeamViewerInfo(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper);

            _processHelper = processHelper;
        }

        /// <summary>
        /// Without the preferences or the key, "defaults" exits with an error and "-1" is returned.
        /// </summary>
        public ValueTask<string> GetIdAsync()
        {
            _processHelper.LaunchProcess("defaults", $"read {PREFERENCES} ClientID", -1, out var output, out _, out var exitCode);

            var id = output?.Trim();
            return ValueTask.FromResult(exitCode == 0 && !string.IsNullOrEmpty(id) ? id : NOT_INSTALLED);
        }
    }
}
