/*
 * Converts a name string to an SMBIOSMemoryType by comparing it with each member's own name and
 * with the names from any LinuxDmiMemoryName attributes on that member, returning Unknown when
 * nothing matches.
 */
using System;
using System.Linq;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Enums.Attributes;

namespace Talsaria.Helpdesk.Agente.Domain.Extensions
{
    public static class SMBIOSMemoryTypeExtensions
    {
        public static SMBIOSMemoryType GetMemoryTypeFromName(this string name)
        {
            SMBIOSMemoryType type = SMBIOSMemoryType.Unknown;
            Type enumType = typeof(SMBIOSMemoryType);
            var types = (SMBIOSMemoryType[])Enum.GetValues(typeof(SMBIOSMemoryType));

            // Members are checked in the order Enum.GetValues returns them, and the first match
            // wins.
            foreach (var item in types)
            {
                string enumValue = Enum.GetName(enumType, item);

                // The comparison is exact and case-sensitive.
                if (enumValue.Equals(name))
                {
                    type = item;
                    break;
                }

                // Attribute names are checked only after the member's own name fails to match.
                if (enumType.GetField(enumValue).GetCustomAttributes(false)
                    .OfType<LinuxDmiMemoryNameAttribute>().Any(x => x.Name.Equals(name)))
                {
                    type = item;
                    break;
                }
            }

            return type;
        }
    }
}
