/*
 * Contract for creating IPowershellSession objects, which are IDisposable.
 */
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Infraestrutura.Powershell.Session
{
    public interface IPowershellSessionFactory
    {
        IPowershellSession CreatePowershellSession();
    }

}
