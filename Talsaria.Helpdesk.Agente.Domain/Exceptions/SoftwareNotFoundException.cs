/*
 * Exception carrying a software name; the base constructor gets no message, so the name is only in
 * SoftwareName.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Exceptions
{
    public class SoftwareNotFoundException : Exception
    {
        public string SoftwareName { get; }

        public SoftwareNotFoundException(string softwareName)
        {
            SoftwareName = softwareName;
        }
    }
}
