namespace Talsaria.Helpdesk.Agente.Domain.Config;

/// <summary>
/// Timing for one agent timer. Times are int milliseconds, so the maximum, 2147483647, is about
/// 24.8 days.
/// </summary>
public class TimerConfig
{
    public string Name { get; set; }

    /// <summary>
    /// Tempo em milissegundos antes de começar a verificação
    /// </summary>
    public int Due { get; set; }

    /// <summary>
    /// Tempo em milissegundos antes da próxima execução
    /// </summary>
    public int Period { get; set; }

    /// <summary>
    /// Tempo para esperar o servidor responder
    /// </summary>
    public int? ServerPeriod { get; set; }
}
