/*
 * Restarts a named service on Linux through the Linux service manager when a trigger fires. A
 * false result from RestartService is handled here: the failure is logged, saved and sent as a
 * critical alert. PerformTrigger then returns normally, so ProcessTriggerAsync still reports
 * success. Exceptions thrown by the manager reach the base class's catch instead.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Trigger;

[SupportedOSPlatform("Linux")]
public class LinuxRestartServiceTriggerProcessor : BaseTriggerProcessor
{
    private readonly ILinuxServiceManager _linuxServiceManager;

    public LinuxRestartServiceTriggerProcessor(IAlertAPI alertAPI, ILinuxServiceManager linuxServiceManager, ILogger<BaseTriggerProcessor> logger) : base(alertAPI, logger)
    {
        ArgumentNullException.ThrowIfNull(linuxServiceManager);
        this._linuxServiceManager = linuxServiceManager;
    }

    protected override async Task PerformTrigger(string serviceName, GatilhoMonitoramento trigger, TipoExtensaoScript? extension, string script)
    {
        if (this._linuxServiceManager.RestartService(serviceName))
        {
            this.Logger.LogInformation(Resources.MSG_SERVICE_RESTARTED_SUCCESSFULLY, serviceName);
        }
        else
        {
            // The alert text is the generic resource message without the service name; the name
            // appears only in the information log.
            var errorDescription = Resources.MSG_FAILED_TO_RESTART_SERVICE;
            await this.Logger.LogErrorAndSaveToDB(errorDescription);
            this.Logger.LogInformation(Resources.MSG_COULD_NOT_RESTART_SERVICE, serviceName);
            await this.SendAlert(errorDescription, "Erro ao reiniciar serviço", GravidadeAlerta.Critical, TipoAlerta.ErroGatilhoAutomacao);
        }
    }
}
