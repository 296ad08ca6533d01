using System;

namespace Talsaria.Helpdesk.Model.Exceptions
{
    /// <summary>
    /// Failure to read the information of a process that started, reported by the process
    /// execution monitor.
    /// </summary>
    public class ProcessStartInformationFailureException : Exception
    {
    }
}
