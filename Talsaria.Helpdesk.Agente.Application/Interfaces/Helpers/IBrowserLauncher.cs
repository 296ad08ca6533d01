/*
 * Asynchronously opens a URL and reports through a ValueTask<bool> whether the attempt succeeded.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers
{
    public interface IBrowserLauncher
    {
        ValueTask<bool> OpenUrlAsync(string url);
    }
}
