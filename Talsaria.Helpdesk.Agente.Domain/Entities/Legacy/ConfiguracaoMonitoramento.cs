/*
 * Monitoring-threshold record of four nullable long values, including a reference to a monitoring
 * parameter.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class ConfiguracaoMonitoramento
{
    public long? TipoMonitoramentoId { get; set; }
    public long? ValorInicial { get; set; }
    public long? ValorPico { get; set; }
    public long? ParametroMonitoramento { get; set; }
}
