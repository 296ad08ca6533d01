/*
 * Restarts a named service on macOS through the service restarter when a trigger fires. Unlike the
 * Linux processor, failure arrives here as an exception, which is caught, logged, saved and turned
 * into a critical alert. PerformTrigger does not rethrow, so ProcessTriggerAsync returns true even
 * when the restart failed.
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

[SupportedOSPlatform("MacOS")]
public class MACRestartServiceTriggerProcessor : BaseTriggerProcessor
{
    private readonly IServiceRestarter _serviceRestarter;

    public MACRestartServiceTriggerProcessor(IServiceRestarter serviceRestarter, IAlertAPI alertAPI, ILogger<BaseTriggerProcessor> logger) : base(alertAPI, logger)
    {
        ArgumentNullException.ThrowIfNull(serviceRestarter);
        this._serviceRestarter = serviceRestarter;
    }

    protected override async Task PerformTrigger(string serviceName, GatilhoMonitoramento trigger, TipoExtensaoScript? extension, string script)
    {
        try
        {
            await this._serviceRestarter.RestartService(serviceName);
            // Logged only when RestartService completed without throwing.
            this.Logger.LogInformation(Resources.MSG_SERVICE_RESTARTED_SUCCESSFULLY, serviceName);
        }
        catch (Exception ex)
        {
            // The alert carries the generic resource message; the service name goes only to the
            // information log.
            var errorDescription = Resources.MSG_FAILED_TO_RESTART_SERVICE;
            await this.Logger.LogErrorAndSaveToDB(ex, errorDescription);
            this.Logger.LogInformation(Resources.MSG_COULD_NOT_RESTART_SERVICE, serviceName);
            await this.SendAlert(errorDescription, "Erro ao reiniciar serviço", GravidadeAlerta.Critical, TipoAlerta.ErroGatilhoAutomacao);
        }
    }
}
