using System.Globalization;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Extensions
{
    public static class IPAddressExtensions
    {
        public static string ToIpString(this uint value)
        {
            unchecked
            {
                uint part1 = 0xff000000;
                string[] ipParts = new string[4];

                for (int i = 0; i < 4; i++)
                {
                    uint idpart = value & part1;
                    part1 >>= 8;
                    ipParts[i] = (idpart >> ((3 - i) * 8)).ToString(CultureInfo.InvariantCulture);
                }

                return String.Join(".", ipParts);
            }
        }

        public static uint ParseIp(this string ipAddress)
        {
            var ipParts = ipAddress.Split('.');
            unchecked
            {
                uint ip = 0;
                for(int i = 0; i < 4; i++)
                {
                    // Only the first four dot-separated parts are read, and fewer than four
                    // throws. Because the code is unchecked, a part above 255 carries into the
                    // next byte instead of failing.
                    ip = (ip << 8) + uint.Parse(ipParts[i]);
                }

                return ip;
            }
        }
    }
}
