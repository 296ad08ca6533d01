/*
 * Exception for a service of an unexpected type. Its message fills a resource format with the name
 * and type, which are also kept as properties.
 */
using Talsaria.Helpdesk.Agente.Linguagem;
using System;

namespace Talsaria.Helpdesk.Agente.Application.Exceptions
{
    public class UnexpectedServiceTypeException : Exception
    {
        public UnexpectedServiceTypeException(string name, string serviceType)
            : base(string.Format(Resources.MSG_SERVICE_UNEXPECTED_TYPE, name, serviceType))
        {
            Name = name;
            ServiceType = serviceType;
        }

        public string Name { get; }
        public string ServiceType { get; }
    }
}
