/*
 * Windows-only decoder that turns an untyped value into a key string according to a
 * TipoCodificacao type.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.SerialDecoder
{
    [SupportedOSPlatform("Windows")]
    public interface IMicrosoftDigitalProductIdDecoder
    {
        string Decode(TipoCodificacao type, object value);
    }
}
