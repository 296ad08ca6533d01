using System;

namespace Talsaria.Helpdesk.Infraestrutura.Client.Powershel
{
    /// <summary>
    /// Runspace of one shell session; the session disposes it with the rest of its parts.
    /// </summary>
    public interface IPowershellRunSpace : IDisposable
    {
    }
}
