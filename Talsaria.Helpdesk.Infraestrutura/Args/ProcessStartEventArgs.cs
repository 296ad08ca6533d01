/*
 * Event argument that hands a ProcessStart instance to handlers; it is set once at construction.
 */
using Talsaria.Helpdesk.Model;
using System;

namespace Talsaria.Helpdesk.Infraestrutura.Args
{
    public class ProcessStartEventArgs : EventArgs
    {
        public ProcessStart Process { get; }

        public ProcessStartEventArgs(ProcessStart process)
        {
            Process = process;
        }
    }
}
