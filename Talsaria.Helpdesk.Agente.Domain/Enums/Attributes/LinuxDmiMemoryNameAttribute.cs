/*
 * Attribute carrying a single name string, set in its constructor and read through Name.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Enums.Attributes
{
    public class LinuxDmiMemoryNameAttribute: Attribute
    {
        public string Name { get; private set; }

        public LinuxDmiMemoryNameAttribute(string name)
        {
            Name = name;
        }
    }
}
