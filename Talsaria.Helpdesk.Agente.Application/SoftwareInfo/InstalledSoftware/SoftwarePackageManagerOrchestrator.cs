using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareInfo.InstalledSoftware
{
    /// <summary>
    /// Asks every registered package manager whose tool is on the PATH for its packages, in the
    /// order the managers were added.
    /// </summary>
    public class SoftwarePackageManagerOrchestrator : ISoftwarePackageManagerOrchestrator
    {
        private readonly IFileSearcher _fileSearcher;
        private readonly ILogger<SoftwarePackageManagerOrchestrator> _logger;
        private readonly List<ISoftwarePackageManager> _packageManagers = new List<ISoftwarePackageManager>();

        public SoftwarePackageManagerOrchestrator(IFileSearcher fileSearcher, ILogger<SoftwarePackageManagerOrchestrator> logger)
        {
            ArgumentNullException.ThrowIfNull(fileSearcher);
            ArgumentNullException.ThrowIfNull(logger);

            _fileSearcher = fileSearcher;
            _logger = logger;
        }

        public void AddSoftwarePackageManager(ISoftwarePackageManager packageManager)
        {
            ArgumentNullException.ThrowIfNull(packageManager);

            _packageManagers.Add(packageManager);
        }

        public bool RemoveSoftwarePackageManager(ISoftwarePackageManager packageManager)
        {
            return _packageManagers.Remove(packageManager);
        }

        /// <summary>
        /// A manager whose tool is not installed is skipped without being called; one that fails is
        /// logged and skipped, so the others still report.
        /// </summary>
        public IEnumerable<ProgramaModel> GetPackages()
        {
            var packages = new List<ProgramaModel>();

            foreach (var packageManager in _packageManagers)
            {
                var toolName = packageManager.GetToolName();

                if (_fileSearcher.GetFullPath(toolName) is null)
                {
                    _logger.LogDebug(Resources.MSG_FILE_NOT_FOUND, toolName);
                    continue;
                }

                try
                {
                    packages.AddRange(packageManager.GetInstalledPackages());
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, Resources.MSG_ERROR_OCURRED, toolName);
                }
            }

            return packages;
        }
    }
}
