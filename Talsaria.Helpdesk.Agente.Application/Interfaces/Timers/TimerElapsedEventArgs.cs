/*
 * Passes a CancellationToken to handlers of a timer tick. The class does not derive from
 * EventArgs.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
public class TimerElapsedEventArgs
{
    public CancellationToken CancellationToken { get; }
    public TimerElapsedEventArgs(CancellationToken cancellationToken)
    {
        CancellationToken = cancellationToken;
    }
}
