/*
 * Looks in the agent's root directory for .log info files whose path contains "download", reads a
 * link, file name and attachment id from each, downloads the file into a Talsaria folder on the
 * desktop, then reports the attachment as finished. Execute finds the files and ProcessFiles
 * parses them one at a time. StartDownload checks the target path and runs the download and the
 * report. DeleteInfoFile is called only after both succeed, so a failed entry stays on disk and is
 * tried again on the next run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using System.IO.Abstractions;
using System.Linq;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

[SupportedOSPlatform("Windows")]
public class DownloadArquivoAcessoRemotoJob : Job
{
    public const string FILE_EXTENSION_FILTER = "*.log";
    public const string FILE_NAME_FILTER = "download";
    public const string DESKTOP_FOLDER = "Talsaria";

    private readonly ILogger<DownloadArquivoAcessoRemotoJob> _logger;
    private readonly ICurrentProcess _currentProcess;
    private readonly IFileSystem _fileSystem;
    private readonly IRemoteAccessAPI _remoteAccessAPI;
    private readonly IDeviceAPI _deviceAPI;

    private bool _downloaded;

    /// <summary>
    /// Holds the id parsed from the most recent info file and is overwritten for each file.
    /// </summary>
    private string _fileId = string.Empty;

    public DownloadArquivoAcessoRemotoJob(IAsyncTimer timer, IFileSystem fileSystem, ICurrentProcess currentProcess, IRemoteAccessAPI remoteAccessAPI, IDeviceAPI deviceAPI,
                                        ILogger<DownloadArquivoAcessoRemotoJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));
        ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));
        ArgumentNullException.ThrowIfNull(remoteAccessAPI, nameof(remoteAccessAPI));
        ArgumentNullException.ThrowIfNull(deviceAPI, nameof(deviceAPI));
        ArgumentNullException.ThrowIfNull(currentProcess, nameof(currentProcess));

        _logger = logger;
        _fileSystem = fileSystem;
        _currentProcess = currentProcess;
        _remoteAccessAPI = remoteAccessAPI;
        _deviceAPI = deviceAPI;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_FILE_DOWNLOAD_REMOTE_ACCESS_TASK_STARTED);

        try
        {
            // Only the top level of the root directory is searched. The name filter is an ordinal,
            // case-sensitive Contains applied to the whole returned path, not just the file name,
            // so "Download.log" is skipped. The query is lazy: Count() and ProcessFiles each
            // enumerate the directory separately.
            var files = _fileSystem.Directory.EnumerateFiles(_currentProcess.RootDirectory, FILE_EXTENSION_FILTER, SearchOption.TopDirectoryOnly)
                .Where(x => x.Contains(FILE_NAME_FILTER));

            if (files.Count() > 0)
            {
                _downloaded = true;
                await ProcessFiles(files);
            }
        }
        catch (Exception exception)
        {
            // Failures while enumerating or parsing end up here. A parse failure stops the
            // remaining files for this run, and the finished message below is still logged.
            await _logger.LogErrorAndSaveToDB(exception, Resources.MSG_FILE_DOWNLOAD_TASK_FAILED);
        }

        _logger.LogInformation(Resources.MSG_FILE_DOWNLOAD_REMOTE_ACCESS_TASK_FINISHED);
    }

    private async Task ProcessFiles(IEnumerable<string> files)
    {
        foreach (var file in files)
        {
            var result = _fileSystem.File.ReadAllText(file);
            // Expects text of the form "link|name|id". For example, "u|report.pdf|42\r\n" gives
            // link "u", name "report.pdf" and id "42". Only a CRLF pair is stripped, and fewer
            // than three fields throws IndexOutOfRangeException out to Execute.
            var url = result.Split('|')[0];
            var filename = result.Split('|')[1];
            _fileId = result.Split('|')[2].Replace("\r\n", string.Empty);

            // StartDownload logs its errors and returns false, so the info file is kept for the
            // next run when the download or the finish report failed.
            if (await StartDownload(_fileId, filename, url))
                DeleteInfoFile(file);
        }
    }

    private async Task<bool> StartDownload(string id, string name, string link)
    {
        try
        {
            var path_download_talsaria = _fileSystem.Path.Combine(_currentProcess.DesktopDirectory, DESKTOP_FOLDER);

            CreateTalsariaDirectory(path_download_talsaria);

            string path_download_file = _fileSystem.Path.Combine(path_download_talsaria, name);

            // The name comes from the info file, so a value such as "..\x.exe" or a rooted path
            // could resolve outside the folder. The thrown exception is caught below and logged,
            // and the info file stays in place.
            if (!IsInsideDirectory(path_download_talsaria, path_download_file))
            {
                throw new ArgumentException(null, nameof(name));
            }

            await _deviceAPI.DownloadFileAsync(link, path_download_file);
            // Sent only after the download returns. If this report fails, the method returns
            // false, the info file stays, and the next run repeats both steps.
            await _remoteAccessAPI.FinishAttachmentDownloadAsync(id);
            return true;
        }
        catch (Exception e)
        {
            _logger.LogError(e, Resources.MSG_FAILED_START_FILE_DOWNLOAD);
            return false;
        }
    }

    private bool IsInsideDirectory(string directory, string path)
    {
        // GetFullPath resolves ".." segments. For example, with base "C:\D\Talsaria\", the path
        // "C:\D\Talsaria\..\x.txt" becomes "C:\D\x.txt", which fails the prefix test. The
        // comparison ignores case, matching Windows paths.
        var basePath = _fileSystem.Path.GetFullPath(directory);
        // The trailing separator stops a sibling such as "Talsaria2" from passing the prefix
        // check.
        if (!basePath.EndsWith(_fileSystem.Path.DirectorySeparatorChar))
        {
            basePath += _fileSystem.Path.DirectorySeparatorChar;
        }

        var fullPath = _fileSystem.Path.GetFullPath(path);
        return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    private void CreateTalsariaDirectory(string path_download_talsaria)
    {
        if (!_fileSystem.Directory.Exists(path_download_talsaria))
        {
            _fileSystem.Directory.CreateDirectory(path_download_talsaria);
        }
    }

    private void DeleteInfoFile(string file)
    {
        try
        {
            var path = _fileSystem.Path.Combine(_currentProcess.RootDirectory, file);

            if (_fileSystem.File.Exists(path))
            {
                _fileSystem.File.Delete(path);
            }
        }
        catch (Exception e)
        {
            // A failed delete is only logged, so the info file stays and its download runs again
            // next time.
            _logger.LogError(e, Resources.MSG_FAILED_REMOVE_DOWNLOAD_FILE, file);
        }
    }
}
