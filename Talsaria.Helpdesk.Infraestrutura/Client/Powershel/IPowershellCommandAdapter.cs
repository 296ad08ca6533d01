using System;

namespace Talsaria.Helpdesk.Infraestrutura.Client.Powershel
{
    /// <summary>
    /// Adapter between the session's commands and its runspace; the session disposes it with the
    /// rest of its parts.
    /// </summary>
    public interface IPowershellCommandAdapter : IDisposable
    {
    }
}
