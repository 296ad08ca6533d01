using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Update;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.IO.Abstractions;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;
/// <summary>
/// Verifica se há atualizações de versões do programa na API.
/// Com base no retorno, verifica se existe algum update e realiza o download do arquivo de instalação para
/// rodar em segundo plano.
/// </summary>
[SupportedOSPlatform("Windows")]
public class AtualizadorJob : Job
{
    /// <summary>
    /// File name of the installation log. It is created in the agent root directory and its path is
    /// handed to the update.
    /// </summary>
    public const string INSTALLATION_LOG_FILE = "update_talsaria.log";
    private readonly ICurrentProcess _currentProcess;
    private readonly IUpdaterAPI _updaterAPI;
    private readonly IAgentUpdate _agentUpdate;
    private readonly IHostApplicationLifetime _hostApplicationLifeTime;
    private readonly ILogger<AtualizadorJob> _logger;

    /// <summary>
    /// Construtor padrão
    /// A Classe usa no construtor a Interface do Timer
    /// </summary>
    /// <param name="timer">Agrupa as configurações e regras de tempo de execução da task</param>
    /// <param name="currentProcess">Interface para obter informações do agente, como versão, ip, nome, etc.</param>
    /// <param name="updaterAPI">Interface que abstrai a chamada de endpoints da API para verificação de atualização deste agente</param>
    /// <param name="agentUpdate">Interface que abstrai o processo de update do agent</param>
    /// <param name="hostApplicationLifeTime">Interface que abstrai o estado de aplicação do serviço</param>
    /// <exception cref="ArgumentNullException"></exception>
    public AtualizadorJob(IAsyncTimer timer,
                            ICurrentProcess currentProcess,
                            IUpdaterAPI updaterAPI,
                            IAgentUpdate agentUpdate,
                            IHostApplicationLifetime hostApplicationLifeTime,
                            ILogger<AtualizadorJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(currentProcess, nameof(currentProcess));
        ArgumentNullException.ThrowIfNull(updaterAPI, nameof(updaterAPI));
        ArgumentNullException.ThrowIfNull(agentUpdate, nameof(agentUpdate));
        ArgumentNullException.ThrowIfNull(hostApplicationLifeTime, nameof(hostApplicationLifeTime));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _updaterAPI = updaterAPI;
        _currentProcess = currentProcess;
        _agentUpdate = agentUpdate;
        _hostApplicationLifeTime = hostApplicationLifeTime;
        _logger = logger;
    }

    /// <summary>
    /// Asks the API for a download link for the running version; a null or empty link means no
    /// update. Errors are logged and saved but not rethrown.
    /// </summary>
    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_UPDATE_VERIFICATION_TASK_STARTED);
        try
        {
            var downloadLink = await _updaterAPI.GetUpdateLinkAsync(_currentProcess.Version);
            if (!string.IsNullOrEmpty(downloadLink))
            {
                // Double quotes around the link are stripped before taking the file name,
                // otherwise the name would keep a trailing quote. Example: "pkg/setup.exe" with
                // its quotes gives setup.exe.
                var downloadLinkSplited = downloadLink.Replace("\"", "");
                string fileName = Path.GetFileName(downloadLinkSplited);
                // The downloaded file is written to the agent root directory under the last
                // segment of the link.
                string destinationPath = Path.Combine(_currentProcess.RootDirectory, fileName);
                string logPath = Path.Combine(_currentProcess.RootDirectory, INSTALLATION_LOG_FILE);

                await _updaterAPI.DownloadUpdateFileAsync(downloadLinkSplited, destinationPath);

                _logger.LogInformation(Resources.MSG_STARTING_UPDATE, destinationPath, logPath);

                _agentUpdate.Update(destinationPath, logPath);

                // The service stops only after the download and Update return without throwing. If
                // either throws, the catch logs it and the agent keeps running on its current
                // version.
                _hostApplicationLifeTime.StopApplication();
            }
            else
            {
                _logger.LogInformation(Resources.MSG_NO_UPDATES_AVAILABLE);
            }
        }
        catch (Exception error)
        {
            await _logger.LogErrorAndSaveToDB(error, Resources.MSG_UPDATE_VERIFICATION_TASK_FAILED);
        }
        _logger.LogInformation(Resources.MSG_UPDATE_VERIFICATION_TASK_FINISHED);
    }
}
