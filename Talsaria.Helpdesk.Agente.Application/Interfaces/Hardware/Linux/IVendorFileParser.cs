/*
 * Declares a vendor lookup by id within a given file.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface IVendorFileParser
    {
        string GetVendor(string file, string id);
    }
}
