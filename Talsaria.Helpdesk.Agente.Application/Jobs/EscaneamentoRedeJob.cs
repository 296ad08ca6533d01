using System;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Jobs.Facade;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

/// <summary>
/// Pergunta à API, de tempo em tempo, se há um escaneamento de rede pendente para o IP da máquina e o executa.
/// </summary>
public class EscaneamentoRedeJob : Job
{
    private readonly ISystemInfo _systemInfo;
    private readonly IScannerAPI _scannerAPI;
    private readonly INetworkScannerFacade _networkScannerFacade;
    private readonly IMapper _mapper;
    private readonly ILogger<EscaneamentoRedeJob> _logger;

    public EscaneamentoRedeJob(IAsyncTimer timer,
        ISystemInfo systemInfo,
        IScannerAPI scannerAPI,
        INetworkScannerFacade networkScannerFacade,
        IMapper mapper,
        ILogger<EscaneamentoRedeJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(systemInfo, nameof(systemInfo));
        ArgumentNullException.ThrowIfNull(scannerAPI, nameof(scannerAPI));
        ArgumentNullException.ThrowIfNull(networkScannerFacade, nameof(networkScannerFacade));
        ArgumentNullException.ThrowIfNull(mapper, nameof(mapper));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _systemInfo = systemInfo;
        _scannerAPI = scannerAPI;
        _networkScannerFacade = networkScannerFacade;
        _mapper = mapper;
        _logger = logger;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_NETWORK_SCAN_TASK_STARTED);

        try
        {
            // A scan id of 0 in the answer means none is pending; the facade then only logs it.
            var ip = await _systemInfo.GetInternalIPAsync();
            var scan = await _scannerAPI.VerifyNetworkScanAsync(ip);
            await _networkScannerFacade.ExecuteScanAsync(ip, _mapper.Map<NetworkScanParameters>(scan));
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_NETWORK_SCAN_TASK_FAILED);
        }

        _logger.LogInformation(Resources.MSG_NETWORK_SCAN_TASK_FINISHED);
    }
}
