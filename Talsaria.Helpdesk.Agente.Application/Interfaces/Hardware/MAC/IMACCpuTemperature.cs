/*
 * Declares a Manufacturer string and a Celsius temperature read as a double.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    public interface IMACCpuTemperature
    {
        string Manufacturer { get; }
        double GetCelsiusTemperature();
    }
}
