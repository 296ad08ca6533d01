/*
 * Exposes model, manufacturer, product and serial as get-only strings, next to an async
 * ReadMotherBoardInformationAsync.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware
{
    public interface IMotherBoardInfo
    {
        string Model { get; }
        string Manufacturer { get; }
        string Product { get; }
        string SerialNumber { get; }
        ValueTask ReadMotherBoardInformationAsync();
    }
}
