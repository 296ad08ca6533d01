using System.IO.Abstractions;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Application.Jobs;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;

/// <summary>
/// A file sent during a remote session. On Windows the request is written as an info file
/// ("url|name|id") in the agent's folder, which DownloadArquivoAcessoRemotoJob picks up and saves
/// on the user's desktop; elsewhere there is no such job, so the server is asked to e-mail the file
/// to the user instead.
/// </summary>
public class DownloadFileWebSocketHandler : IEventWebSocketHandler
{
    private readonly IFileSystem _fileSystem;
    private readonly ICurrentProcess _currentProcess;
    private readonly IRemoteAccessAPI _remoteAccessAPI;
    private readonly ILogger<DownloadFileWebSocketHandler> _logger;

    public DownloadFileWebSocketHandler(IFileSystem fileSystem, ICurrentProcess currentProcess, IRemoteAccessAPI remoteAccessAPI, ILogger<DownloadFileWebSocketHandler> logger)
    {
        ArgumentNullException.ThrowIfNull(fileSystem);
        ArgumentNullException.ThrowIfNull(currentProcess);
        ArgumentNullException.ThrowIfNull(remoteAccessAPI);
        ArgumentNullException.ThrowIfNull(logger);
        _fileSystem = fileSystem;
        _currentProcess = currentProcess;
        _remoteAccessAPI = remoteAccessAPI;
        _logger = logger;
    }

    public async Task HandleAsync(EventoWebSocketDTO eventoWebSocketDTO)
    {
        var id = Convert.ToString(eventoWebSocketDTO.id);

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            try
            {
                // The job takes the *.log files whose name holds "download", e.g. download_7.log.
                var path = _fileSystem.Path.Combine(_currentProcess.RootDirectory, $"{DownloadArquivoAcessoRemotoJob.FILE_NAME_FILTER}_{id}.log");
                _logger.LogInformation(Resources.MSG_CREATING_DOWNLOAD_FILE, path);
                await _fileSystem.File.WriteAllTextAsync(path, $"{eventoWebSocketDTO.link}|{eventoWebSocketDTO.nome}|{id}");
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_CREATE_FILE_FOR_DOWNLOAD);
            }
            return;
        }

        try
        {
            await _remoteAccessAPI.SendDownloadEmailAsync(id);
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_SEND_DOWNLOAD_EMAIL);
        }
    }
}
