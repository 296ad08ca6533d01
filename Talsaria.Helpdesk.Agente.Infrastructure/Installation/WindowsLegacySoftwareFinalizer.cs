/*
 * Stops legacy programs by moving their executables aside and killing their processes, and can
 * later undo the moves. TerminateSoftware moves the file to a ".backup" name before killing the
 * named process, recording each move that actually happened in two parallel lists. RollBack walks
 * those lists and moves each file back to its original name. The lists are instance state shared
 * between these calls and are never cleared. A second RollBack retries every pair, but the
 * existence check skips files that are already back.
 */
using System.IO.Abstractions;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Installation;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Installation;

#pragma warning disable
public class WindowsLegacySoftwareFinalizer : ILegacySoftwareFinalizer
{
    #region Attributes

    private readonly IProcessHelper _processHelper;
    private readonly IFileSystem _fileSystem;
    private readonly ILogger<WindowsLegacySoftwareFinalizer> _logger;
    /// <summary>
    /// _currentPaths[i] is the original name and _newPaths[i] its backup name; the two lists are
    /// always appended together.
    /// </summary>
    private List<string> _currentPaths;
    private List<string> _newPaths;

    #endregion

    #region Constructor

    public WindowsLegacySoftwareFinalizer(IProcessHelper processHelper, IFileSystem fileSystem, ILogger<WindowsLegacySoftwareFinalizer> logger)
    {
        ArgumentNullException.ThrowIfNull(processHelper);
        ArgumentNullException.ThrowIfNull(fileSystem);
        ArgumentNullException.ThrowIfNull(logger);

        this._processHelper = processHelper;
        this._fileSystem = fileSystem;
        this._logger = logger;

        _currentPaths = new List<string>();
        _newPaths = new List<string>();
    }

    #endregion

    #region ILegacySoftwareFinalizer Implementation

    /// <summary>
    /// Passing false keeps the restore moves from being recorded, so a rollback never adds entries
    /// that a later rollback would reverse.
    /// </summary>
    public void RollBack()
    {
        for (int i = 0; i < _currentPaths.Count; i++)
        {
            RenameFile(_newPaths[i], _currentPaths[i], false);
        }
    }

    /// <summary>
    /// For example, C:\A\svc.exe is moved to C:\A\svc.exe.backup, then processes named by name are
    /// killed. The name is passed without the extension.
    /// </summary>
    public void TerminateSoftware(string name, string path)
    {
        var backupPath = path + ".backup";
        RenameFile(path, backupPath, true);
        KillProcess(name);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// A missing source file is logged but neither moved nor recorded. A later rollback therefore
    /// only touches files that were really moved.
    /// </summary>
    private void RenameFile(string path, string newPath, bool addToList)
    {
        _logger.LogInformation(Resources.MSG_RENAMING_TO, path, newPath);

        if (_fileSystem.File.Exists(path))
        {
            _fileSystem.File.Move(path, newPath);
            if (addToList)
            {
                _currentPaths.Add(path);
                _newPaths.Add(newPath);
            }
        }
    }

    private void KillProcess(string name)
    {
        _logger.LogInformation(Resources.MSG_TERMINATING_PROCESSS, name);
        _processHelper.KillProcess(name);
    }

    #endregion
}
