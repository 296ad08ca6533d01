using Talsaria.Helpdesk.Agente.Application.Enums;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.SerialDecoder;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.SerialDecoder;

/// <summary>
/// Decodes a registry value by the encoding its configuration names: the value is the byte array
/// of a DigitalProductId, or the key itself in plain text when there is no encoding.
/// </summary>
[SupportedOSPlatform("Windows")]
public class MicrosoftDigitalProductIdDecoder : IMicrosoftDigitalProductIdDecoder
{
    // Byte of the 52-offset value that carries the Windows 8 flag.
    private const int WINDOWS_8_FLAG_INDEX = 66;

    private readonly IWindowsKeyDecoder _windowsKeyDecoder;

    public MicrosoftDigitalProductIdDecoder(IWindowsKeyDecoder windowsKeyDecoder)
    {
        ArgumentNullException.ThrowIfNull(windowsKeyDecoder, nameof(windowsKeyDecoder));
        _windowsKeyDecoder = windowsKeyDecoder;
    }

    /// <summary>
    /// The 52-offset value is decoded the Windows 8 way only when its flag is set; the 808-offset
    /// one, which only newer products write, always is.
    /// </summary>
    public string Decode(TipoCodificacao type, object value)
    {
        switch (type)
        {
            case TipoCodificacao.MicrosoftDigitalProductId52:
                var digitalProductId = (byte[])value;
                return ((digitalProductId[WINDOWS_8_FLAG_INDEX] / 6) & 1) != 0
                    ? _windowsKeyDecoder.DecodeWindows8OrHigher(CodificationType.MicrosoftDigitalProductId52, digitalProductId)
                    : _windowsKeyDecoder.DecodeLessThanWindows8(digitalProductId);
            case TipoCodificacao.MicrosoftDigitalProductId808:
                return _windowsKeyDecoder.DecodeWindows8OrHigher(CodificationType.MicrosoftDigitalProductId808, (byte[])value);
            default:
                return value?.ToString();
        }
    }
}
