namespace Talsaria.Helpdesk.Agente.Application.Time;

/// <summary>
/// Source of the current local time.
/// </summary>
public interface ITimeProvider
{
    DateTime Now { get; }
}
