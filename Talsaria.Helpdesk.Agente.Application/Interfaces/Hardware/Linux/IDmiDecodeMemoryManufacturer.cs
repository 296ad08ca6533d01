/*
 * Declares mapping a code string to a manufacturer string.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface IDmiDecodeMemoryManufacturer
    {
        string GetManufacturer(string code);
    }
}
