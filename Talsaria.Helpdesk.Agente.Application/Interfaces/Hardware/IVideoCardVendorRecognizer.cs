/*
 * Declares mapping a pnpInstanceID string to a vendor string.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware
{
    public interface IVideoCardVendorRecognizer
    {
        string GetVideoCardVendor(string pnpInstanceID);
    }
}
