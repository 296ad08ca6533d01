/*
 * Windows-only product-key decoding, with one path for Windows 8 or later driven by
 * CodificationType and another for earlier versions from a digital product id.
 */
using Talsaria.Helpdesk.Agente.Application.Enums;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Windows
{
    [SupportedOSPlatform("Windows")]
    public interface IWindowsKeyDecoder
    {
        string DecodeWindows8OrHigher(CodificationType tipo, byte[] value);
        string DecodeLessThanWindows8(byte[] digitalProductId);
    }
}
