/*
 * Checks on a timer whether the logged-in user has changed and, if so, reports the change. It
 * loads the stored device information, reads the current user name and email from the system, and
 * compares them with the stored values. When either one differs, it updates the record, maps it to
 * a DTO, sends it to the inventory server and then saves it locally. Any failure is logged and
 * saved, and the finish message is still written.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Linguagem = Talsaria.Helpdesk.Agente.Linguagem;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

public class VerificaUsuarioJob : Job
{
    private readonly IInformacoesDispositivoService _informacoesDispositivoService;
    private readonly ISystemInfo _systemInfo;
    private readonly ILogger<VerificaUsuarioJob> _logger;
    private readonly IInventoryServerUpdater _inventoryServerUpdater;
    private readonly IMapper _mapper;

    public VerificaUsuarioJob(IAsyncTimer timer,
        IInformacoesDispositivoService informacoesDispositivoService, 
        ISystemInfo systemInfo,
        IMapper mapper,
        IInventoryServerUpdater inventoryServerUpdater, 
        ILogger<VerificaUsuarioJob> logger
        ) : base(timer, false) //Não é necessário identificar usuário
    {
        // Each dependency is checked before assignment, so a missing registration fails at
        // construction rather than on the first run.
        ArgumentNullException.ThrowIfNull(informacoesDispositivoService);
        ArgumentNullException.ThrowIfNull(systemInfo);
        ArgumentNullException.ThrowIfNull(mapper);
        ArgumentNullException.ThrowIfNull(inventoryServerUpdater);
        ArgumentNullException.ThrowIfNull(logger);

        _informacoesDispositivoService = informacoesDispositivoService;
        _inventoryServerUpdater = inventoryServerUpdater;
        _systemInfo = systemInfo;
        _mapper = mapper;
        _logger = logger;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Linguagem.Resources.MSG_GET_USERNAME_TASK_STARTED);

        try
        {
            var informacoesDispositivo = await _informacoesDispositivoService.GetAsync(false);

            // With no stored device information, the run does nothing beyond logging its start and
            // finish.
            if (informacoesDispositivo is not null)
            {
                var userName = await _systemInfo.GetUserNameAsync();
                var userEmail = await _systemInfo.GetUserEmailAsync();
                _logger.LogDebug(Linguagem.Resources.MSG_USERNAME_DEVICE_INFORMATION, userName, informacoesDispositivo.UsuarioEmailLogado);

                // This is a case-sensitive string comparison, so a change in letter case alone
                // also triggers a send.
                if (informacoesDispositivo.UsuarioLogado != userName || informacoesDispositivo.UsuarioEmailLogado != userEmail)
                {
                    _logger.LogDebug(Linguagem.Resources.MSG_SENDING_USERNAME_INFORMATION);

                    // The entity is updated before mapping so the DTO carries the new user values.
                    informacoesDispositivo.UsuarioLogado = userName;
                    informacoesDispositivo.UsuarioEmailLogado = userEmail;

                    var informacoesDispositivoDTO = _mapper.Map<DTOs.InformacoesDispositivoDTO>(informacoesDispositivo);
                    // Sending comes before the local save: if sending throws, the stored values
                    // stay old, so the next run sees the difference again and retries.
                    await _inventoryServerUpdater.SendInventoryToServerAsync(informacoesDispositivoDTO);

                    await _informacoesDispositivoService.AddOrUpdateAsync(informacoesDispositivo);

                    _logger.LogDebug(Linguagem.Resources.MSG_USERNAME_INFO_SENT);
                }
            }
        }
        catch (Exception error)
        {
            // Every exception is caught here, so a failed run does not escape Execute.
            await _logger.LogErrorAndSaveToDB(error, Linguagem.Resources.MSG_GET_USERNAME_TASK_FAILURE);
        }

        _logger.LogInformation(Linguagem.Resources.MSG_GET_USERNAME_TASK_FINISHED);
    }
}
