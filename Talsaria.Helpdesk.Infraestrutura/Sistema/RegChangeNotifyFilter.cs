/*
 * Bit flags that combine with |; for example, Key | Value equals 5.
 */
using System;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    [Flags]
    public enum RegChangeNotifyFilter
    {
        Key = 1,
        Attribute = 2,
        Value = 4,
        Security = 8,
    }
}
