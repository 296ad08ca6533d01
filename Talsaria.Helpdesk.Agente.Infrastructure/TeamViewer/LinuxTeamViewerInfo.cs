using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.TeamViewer;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.IO.Abstractions;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.TeamViewer
{
    /// <summary>
    /// TeamViewer keeps its id in its global configuration, as a line like
    /// "[int32] ClientID = 123456789".
    /// </summary>
    [SupportedOSPlatform("Linux")]
    public class LinuxTeamViewerInfo : ITeamViewerInfo
    {
        private const string GLOBAL_CONF = "/etc/teamviewer/global.conf";
        private const string NOT_INSTALLED = "-1";
        private static readonly Regex ClientIdRegex = new Regex(@"ClientID\s*=\s*(\d+)");

        private readonly IFileSystem _fileSystem;
        private readonly ILogger<LinuxTeamViewerInfo> _logger;

        public LinuxTeamViewerInfo(IFileSystem fileSystem, ILogger<LinuxTeamViewerInfo> logger)
        {
            ArgumentNullException.ThrowIfNull(fileSystem);
            ArgumentNullException.ThrowIfNull(logger);

            _fileSystem = fileSystem;
            _logger = logger;
        }

        public async ValueTask<string> GetIdAsync()
        {
            if (!_fileSystem.File.Exists(GLOBAL_CONF))
            {
                _logger.LogInformation(Resources.MSG_LINUX_TEAMVIEWERCONF_NOTFOUND, GLOBAL_CONF);
                return NOT_INSTALLED;
            }

            var match = ClientIdRegex.Match(await _fileSystem.File.ReadAllTextAsync(GLOBAL_CONF));
            if (!match.Success)
            {
                _logger.LogInformation(Resources.MSG_LINUX_TEAMVIEWERID_NOT_FOUND, GLOBAL_CONF);
                return NOT_INSTALLED;
            }

            return match.Groups[1].Value;
        }
    }
}
