using System.Diagnostics.CodeAnalysis;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Memory;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Memory;

/// <summary>
/// Hands the collection to the runtime's GC.
/// </summary>
[ExcludeFromCodeCoverage]
public class GCAdapter : IGC
{
    public void Collect()
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }
}
