/*
 * Asynchronously gets a product key string for a named software.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.SerialDecoder
{
    public interface IWindowsSerialDecoder
    {
        ValueTask<string> GetProductKeyAsync(string softwareName);
    }
}
