/*
 * Declares one method that returns the CPU temperature in Celsius as a float.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware
{
    public interface ICPUTemperature
    {
        float GetCelsiusTemperature();
    }
}
