using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Trigger;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

/// <summary>
/// Checks the stored service-monitoring parameters. When a parameter's condition holds (its service
/// is not running), its default action runs, and each of its steps counts the check and runs its own
/// action once the count reaches QuantidadeExecucao within its period.
/// </summary>
public class MonitoramentoPersonalizadoJob : Job
{
    private readonly IParametroMonitoramentoService _parametroMonitoramentoService;
    private readonly IPassoMonitoramentoService _passoMonitoramentoService;
    private readonly IWindowsServiceModelAdapter _windowsServiceModelAdapter;
    private readonly ITriggerProcessorManager _triggerProcessorManager;
    private readonly ILogger<MonitoramentoPersonalizadoJob> _logger;

    public MonitoramentoPersonalizadoJob(IAsyncTimer timer,
        IParametroMonitoramentoService parametroMonitoramentoService,
        IPassoMonitoramentoService passoMonitoramentoService,
        IWindowsServiceModelAdapter windowsServiceModelAdapter,
        ITriggerProcessorManager triggerProcessorManager,
        ILogger<MonitoramentoPersonalizadoJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(parametroMonitoramentoService, nameof(parametroMonitoramentoService));
        ArgumentNullException.ThrowIfNull(passoMonitoramentoService, nameof(passoMonitoramentoService));
        ArgumentNullException.ThrowIfNull(windowsServiceModelAdapter, nameof(windowsServiceModelAdapter));
        ArgumentNullException.ThrowIfNull(triggerProcessorManager, nameof(triggerProcessorManager));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _parametroMonitoramentoService = parametroMonitoramentoService;
        _passoMonitoramentoService = passoMonitoramentoService;
        _windowsServiceModelAdapter = windowsServiceModelAdapter;
        _triggerProcessorManager = triggerProcessorManager;
        _logger = logger;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_CUSTOM_MONITORING_TASK_STARTED);

        try
        {
            var parametros = await _parametroMonitoramentoService.GetAllAsync();
            var servicos = (await _windowsServiceModelAdapter.GetServicesAsync()).ToList();

            foreach (var parametro in parametros)
            {
                if (!CondicaoAtendida(parametro, servicos))
                    continue;

                await ExecutarPadraoAsync(parametro);

                foreach (var passo in (parametro.Passos ?? Enumerable.Empty<PassoMonitoramento>()).Where(x => !x.Finalizado).OrderBy(x => x.Id))
                    await ExecutarPassoAsync(parametro, passo);
            }
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_CUSTOM_MONITORING_TASK_FAILURE);
        }

        _logger.LogInformation(Resources.MSG_CUSTOM_MONITORING_TASK_FINISHED);
    }

    /// <summary>
    /// ServicoParado holds when no listed service with that name is running, a service that is not
    /// listed at all included. A plain name also finds its systemd unit (cron is cron.service).
    /// </summary>
    private static bool CondicaoAtendida(ParametroMonitoramento parametro, IEnumerable<WindowsServiceModel> servicos)
    {
        return parametro.TipoCondicaoId == TipoCondicao.ServicoParado
            && !servicos.Any(x => (x.Nome == parametro.NomeServico || x.Nome == parametro.NomeServico + ".service") && x.Status == StatusServiceWindows.Iniciado);
    }

    /// <summary>
    /// The default action runs each time the condition holds; a UnicaVez parameter runs it once and
    /// is stored as finished.
    /// </summary>
    private async Task ExecutarPadraoAsync(ParametroMonitoramento parametro)
    {
        if (parametro.Finalizado)
            return;

        var gatilho = new GatilhoMonitoramento
        {
            gatilho_acao_padrao_id = parametro.GatilhoAcaoPadraoId,
            servico_nome = parametro.NomeServico,
            tecnico_id = parametro.TecnicoId,
            categoria_primaria_id = parametro.CategoriaPrimariaId,
            categoria_secundaria_id = parametro.CategoriaSecundariaId,
            email_envio = parametro.EmailEnvio
        };
        await _triggerProcessorManager.ProcessAsync(parametro.GatilhoAcaoPadraoId, parametro.NomeServico, gatilho, parametro.ExtensaoScript, parametro.Script);

        if (parametro.TipoAcaoId == TipoAcao.UnicaVez)
        {
            parametro.Finalizado = true;
            await _parametroMonitoramentoService.UpdateAsync(parametro);
        }
    }

    /// <summary>
    /// Counts this check in the step's period, which starts at InicioVerificacao and lasts
    /// ObterTotalHoras() hours; past it the count starts again from now. When the count reaches
    /// QuantidadeExecucao the step's action runs: a UnicaVez step is then finished, a Continuo step
    /// starts counting again. The progress is stored each time.
    /// </summary>
    private async Task ExecutarPassoAsync(ParametroMonitoramento parametro, PassoMonitoramento passo)
    {
        var agora = DateTime.Now;
        if (agora > passo.InicioVerificacao.AddHours(passo.ObterTotalHoras()))
        {
            passo.InicioVerificacao = agora;
            passo.SetTotalVerificacao(0);
        }
        passo.SetTotalVerificacao(passo.TotalVerificacao + 1);

        if (passo.TotalVerificacao >= passo.QuantidadeExecucao)
        {
            var gatilho = new GatilhoMonitoramento
            {
                gatilho_acao_padrao_id = passo.GatilhoAcaoId,
                servico_nome = parametro.NomeServico,
                quantidade_execucao = passo.QuantidadeExecucao,
                quantidade_periodo = passo.QuantidadePeriodo,
                tipo_periodo = passo.TipoPeriodoId,
                tecnico_id = passo.TecnicoId,
                categoria_primaria_id = passo.CategoriaPrimariaId,
                categoria_secundaria_id = passo.CategoriaSecundariaId,
                email_envio = passo.EmailEnvio
            };
            await _triggerProcessorManager.ProcessAsync(passo.GatilhoAcaoId, parametro.NomeServico, gatilho, passo.ExtensaoScript, passo.Script);

            if (passo.TipoAcaoId == TipoAcao.UnicaVez)
            {
                passo.Finalizado = true;
            }
            else
            {
                passo.InicioVerificacao = agora;
                passo.SetTotalVerificacao(0);
            }
        }

        await _passoMonitoramentoService.UpdateAsync(passo);
    }
}
