/*
 * Supplies the current local clock time through ITimeProvider by returning DateTime.Now on each
 * read.
 */
using System.Diagnostics.CodeAnalysis;
using Talsaria.Helpdesk.Agente.Application.Time;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Time;

[ExcludeFromCodeCoverage]
public class TimerProvider : ITimeProvider
{
    public DateTime Now => DateTime.Now;
}
