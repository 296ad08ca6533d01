/*
 * Extension methods that convert between a 32-bit unsigned integer and a dotted four-part address
 * string, most significant byte first.
 */
using System;
using System.Net.Sockets;
using System.Globalization;

namespace Talsaria.Helpdesk.Dominio.Rede
{
  public static class IpHelpers
  {
    // convert uint to an ip (quad) string
    public static string ToIpString(this uint value)
    {
      uint mask = 0xff000000;
      var sb = new string[4];
      for (var i = 0; i < 4; i++)
      {
        var masked = (value & mask) >> (3 - i) * 8;
        mask >>= 8;
        sb[i] = masked.ToString(CultureInfo.InvariantCulture);
      }

      return String.Join(".", sb);
    }

    // convert ip (quad) string to uint
    public static uint ParseIp(this String ipAddress)
    {
      string[] ip = ipAddress.Split('.');
      uint num = 0;
      // Reads only the first four dot-separated parts, and each part shifts the running total left
      // one byte.
      for (int i = 0; i < 4; ++i)
      {
        num = (num << 8) + uint.Parse(ip[i]);
      }
      return num;
    }
  }
}
