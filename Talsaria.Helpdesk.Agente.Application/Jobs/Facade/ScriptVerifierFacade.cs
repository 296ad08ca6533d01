using System.Globalization;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Scripts;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    /// <summary>
    /// Keeps one scheduled task (TarefaAgendada) per script of the server's directives, matched by
    /// directive and script description, and runs the active ones that are due, one after another.
    /// A task keeps its last run while its directive stays; a directive that is gone takes its
    /// tasks with it.
    /// </summary>
    public class ScriptVerifierFacade : IScriptVerifierFacade
    {
        private static readonly char[] LIST_SEPARATORS = { ',', ';', ' ' };
        private static readonly string[] DAY_FIRST_FORMATS = { "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy" };

        private readonly ITarefaAgendadaService _tarefaAgendadaService;
        private readonly IScriptRunner _scriptRunner;
        private readonly ILogger<ScriptVerifierFacade> _logger;

        public ScriptVerifierFacade(ITarefaAgendadaService tarefaAgendadaService, IScriptRunner scriptRunner, ILogger<ScriptVerifierFacade> logger)
        {
            ArgumentNullException.ThrowIfNull(tarefaAgendadaService);
            ArgumentNullException.ThrowIfNull(scriptRunner);
            ArgumentNullException.ThrowIfNull(logger);

            _tarefaAgendadaService = tarefaAgendadaService;
            _scriptRunner = scriptRunner;
            _logger = logger;
        }

        public async Task VerifyScripts(GatilhoDispositivoScriptDTO scripts)
        {
            try
            {
                var tarefas = await UpdateTasks(scripts?.Diretivas ?? new List<DiretivaDTO>());
                _logger.LogInformation(Resources.MSG_SCRIPTS_SUCCESSFULLY_UPDATED, tarefas.Count);

                foreach (var tarefa in tarefas.Where(x => x.Ativo && x.CanExecute()))
                {
                    await RunTask(tarefa);
                }
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_VERIFY_SCRIPTS);
            }
        }

        private async Task<List<TarefaAgendada>> UpdateTasks(IEnumerable<DiretivaDTO> diretivas)
        {
            var stored = (await _tarefaAgendadaService.GetAllAsync()).ToList();
            var incoming = diretivas.SelectMany(d => (d.Scripts ?? new List<ScriptDTO>()).Select(s => CreateTask(d, s))).ToList();

            foreach (var old in stored.Where(x => !incoming.Any(y => IsSameTask(x, y))))
            {
                await _tarefaAgendadaService.RemoveAsync(old);
            }

            foreach (var tarefa in incoming)
            {
                var old = stored.FirstOrDefault(x => IsSameTask(x, tarefa));
                if (old is null)
                {
                    await _tarefaAgendadaService.AddAsync(tarefa);
                    continue;
                }

                tarefa.Id = old.Id;
                tarefa.UltimaExecucao = old.UltimaExecucao;
                if (!tarefa.Equals(old))
                {
                    await _tarefaAgendadaService.UpdateAsync(tarefa);
                }
            }

            return incoming;
        }

        private async Task RunTask(TarefaAgendada tarefa)
        {
            try
            {
                _logger.LogInformation(Resources.MSG_RUNNING_SCRIPT, tarefa.Diretiva, tarefa.Nome);
                var result = await _scriptRunner.RunAsync(tarefa);
                if (result.HasError())
                {
                    _logger.LogWarning(Resources.MSG_RUN_SCRIPT_FAILURE, tarefa.Nome, result.StatusCode, result.Error);
                }

                // A run that failed also counts, so a broken script waits for its next turn.
                tarefa.UltimaExecucao = DateTime.Now;
                await _tarefaAgendadaService.UpdateAsync(tarefa);
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_EXECUTE_TASK, tarefa.Nome);
            }
        }

        private static bool IsSameTask(TarefaAgendada a, TarefaAgendada b) => a.Diretiva == b.Diretiva && a.Nome == b.Nome;

        /// <summary>
        /// The schedule fields hold a time of day as "HH:mm[:ss]" (for Continuo the interval between
        /// runs, where a bare number is minutes), a date and time for UnicaVez, weekdays as numbers
        /// (0 is Sunday) or English names, and days of the month as numbers, lists separated by
        /// commas, semicolons or spaces.
        /// </summary>
        private static TarefaAgendada CreateTask(DiretivaDTO diretiva, ScriptDTO script)
        {
            var tarefa = new TarefaAgendada(script.id, diretiva.descricao, script.descricao, diretiva.TipoDiretiva,
                script.script, script.ExtencaoScript, diretiva.is_ativo);

            switch (diretiva.TipoDiretiva)
            {
                case TipoDiretiva.Continuo:
                    tarefa.Hora = int.TryParse(diretiva.tipo_continuo, out var minutes) ? TimeSpan.FromMinutes(minutes) : ParseTime(diretiva.tipo_continuo);
                    break;
                case TipoDiretiva.UnicaVez:
                    tarefa.Data = ParseDate(diretiva.tipo_unica_vez);
                    break;
                case TipoDiretiva.Diario:
                    tarefa.Hora = ParseTime(diretiva.tipo_diario_hora);
                    break;
                case TipoDiretiva.Semanal:
                    tarefa.Hora = ParseTime(diretiva.tipo_semanal_hora);
                    tarefa.DiasSemanaTarefaAgendada = SplitList(diretiva.tipo_semanal_dias)
                        .Select(x => Enum.TryParse<DayOfWeek>(x, true, out var day) && Enum.IsDefined(day) ? (DayOfWeek?)day : null)
                        .Where(x => x.HasValue)
                        .Distinct()
                        .Select(x => new DiaSemanaTarefaAgendada { DiaDaSemana = x.Value })
                        .ToList();
                    break;
                case TipoDiretiva.Mensal:
                    tarefa.Hora = ParseTime(diretiva.tipo_mensal_horario);
                    tarefa.DiasTarefaAgendada = SplitList(diretiva.tipo_mensal_dia)
                        .Select(x => int.TryParse(x, out var day) ? (int?)day : null)
                        .Where(x => x.HasValue)
                        .Distinct()
                        .Select(x => new DiaTarefaAgendada { Dia = x.Value })
                        .ToList();
                    break;
            }

            return tarefa;
        }

        private static IEnumerable<string> SplitList(string value) =>
            (value ?? string.Empty).Split(LIST_SEPARATORS, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

        private static TimeSpan? ParseTime(string value) =>
            TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out var time) ? time : null;

        /// <summary>
        /// ISO dates ("2024-05-01T10:00") or day first ("01/05/2024 10:00").
        /// </summary>
        private static DateTime? ParseDate(string value)
        {
            if (DateTime.TryParseExact(value, DAY_FIRST_FORMATS, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                || DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date;
            }

            return null;
        }
    }
}
