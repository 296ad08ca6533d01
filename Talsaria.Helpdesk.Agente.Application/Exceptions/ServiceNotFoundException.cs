/*
 * Exception recording a service name that was not found; it sets no custom message.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Application.Exceptions
{
    public class ServiceNotFoundException : Exception
    {
        public string Name { get; }

        public ServiceNotFoundException(string name)
        {
            Name = name;
        }
    }
}
