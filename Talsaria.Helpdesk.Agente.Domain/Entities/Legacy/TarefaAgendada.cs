/*
 * Scheduled-task record. Date, time, weekday and day lists are strings, and the active state and
 * script type are nullable long.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class TarefaAgendada
{
    public long Id { get; set; }
    public string Diretiva { get; set; }
    public string Nome { get; set; }
    public long? Tipo { get; set; }
    public string Data { get; set; }
    public string Hora { get; set; }
    public string DiasSemana { get; set; }
    public string Dias { get; set; }
    public string Script { get; set; }
    public long? TipoScript { get; set; }
    public string UltimaExecucao { get; set; }
    public long? Ativo { get; set; }
    public long? IdDiretiva { get; set; }
}
