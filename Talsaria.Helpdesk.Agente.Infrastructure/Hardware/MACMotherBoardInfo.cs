/*
 * Implements IMotherBoardInfo for macOS with no board data: every property is an empty string, and
 * reading completes at once without doing anything.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

public class MACMotherBoardInfo : IMotherBoardInfo
{
    public string Model => string.Empty;

    public string Manufacturer => string.Empty;

    public string Product => string.Empty;

    public string SerialNumber => string.Empty;

    public ValueTask ReadMotherBoardInformationAsync()
    {
        return default;
    }
}
