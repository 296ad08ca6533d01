using Talsaria.Helpdesk.Agente.Application.Enums;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using System.Runtime.Versioning;
using System.Text;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Windows;

/// <summary>
/// Turns the key bytes of a DigitalProductId value into the 25-letter product key, written in five
/// groups of five. The bytes are a base-24 number over the letters Microsoft keys use; the value
/// named 52 holds them at offset 52, the one named 808 (DigitalProductId4, Office) at offset 808.
/// </summary>
[SupportedOSPlatform("Windows")]
public class WindowsKeyDecoder : IWindowsKeyDecoder
{
    private const string DIGITS = "BCDFGHJKMPQRTVWXY2346789";
    private const int KEY_LENGTH = 25;
    private const int OFFSET_52 = 52;
    private const int OFFSET_808 = 808;
    // The key is held in 15 bytes.
    private const int KEY_BYTES = 15;

    /// <summary>
    /// From Windows 8 the last byte carries a flag bit, and the decoded letters get an "N" inserted
    /// where the first letter's value says.
    /// </summary>
    public string DecodeWindows8OrHigher(CodificationType tipo, byte[] value)
    {
        var offset = tipo == CodificationType.MicrosoftDigitalProductId52 ? OFFSET_52 : OFFSET_808;
        var key = new byte[KEY_BYTES];
        Array.Copy(value, offset, key, 0, KEY_BYTES);

        var isWin8 = (key[14] / 6) & 1;
        key[14] = (byte)((key[14] & 0xF7) | ((isWin8 & 2) * 4));

        var letters = new StringBuilder();
        var last = 0;
        for (var i = KEY_LENGTH - 1; i >= 0; i--)
        {
            last = DivideBy24(key);
            letters.Insert(0, DIGITS[last]);
        }

        // The first letter stands in for where the N goes.
        letters.Remove(0, 1);
        letters.Insert(last, 'N');

        return Group(letters.ToString());
    }

    public string DecodeLessThanWindows8(byte[] digitalProductId)
    {
        var key = new byte[KEY_BYTES];
        Array.Copy(digitalProductId, OFFSET_52, key, 0, KEY_BYTES);

        var letters = new StringBuilder();
        for (var i = KEY_LENGTH - 1; i >= 0; i--)
        {
            letters.Insert(0, DIGITS[DivideBy24(key)]);
        }

        return Group(letters.ToString());
    }

    /// <summary>
    /// Divides the little-endian number in key by 24 in place and returns the remainder.
    /// </summary>
    private static int DivideBy24(byte[] key)
    {
        var remainder = 0;
        for (var j = key.Length - 1; j >= 0; j--)
        {
            var current = (remainder << 8) | key[j];
            key[j] = (byte)(current / 24);
            remainder = current % 24;
        }
        return remainder;
    }

    private static string Group(string letters)
    {
        return string.Join("-", Enumerable.Range(0, 5).Select(i => letters.Substring(i * 5, 5)));
    }
}
