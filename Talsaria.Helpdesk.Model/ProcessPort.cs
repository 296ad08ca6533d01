/*
 * Describes one process listening on or using a port; every field is text.
 */
namespace Talsaria.Helpdesk.Model
{
    public class ProcessPort
    {
        public string ProcessName { get; set; }
        public string PortNumber { get; set; }
        public string Protocol { get; set; }
        public string State { get; set; }

        /// <summary>
        /// A process "app" on TCP port 80 in state LISTEN prints as "app (TCP port 80 state
        /// LISTEN)".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1} port {2} state {3})", ProcessName, Protocol, PortNumber, State);
        }
    }
}
