/*
 * Declares a factory with one method that supplies an IDeviceAPI instance.
 */
namespace Talsaria.Helpdesk.Agente.Application.API.Factories
{
    public interface IDeviceAPIFactory
    {
        IDeviceAPI GetDeviceAPI();
    }
}
