/*
 * Returns the DescriptionAttribute text of an enum value, found by reflecting on the field named
 * by that value, or the value's name when the field has no such attribute.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Talsaria.Helpdesk.Infraestrutura.Extensions
{
    public static class EnumExtensions
    {
        public static string GetEnumDescription(this Enum value)
        {
            var fi = value.GetType().GetField(value.ToString());
            var attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Any())
                return attributes.First().Description;

            return value.ToString();
        }
    }
}
