/*
 * Holds two settable int timeouts, ServerTimeout and ClientTimeout, each zero until assigned.
 */
namespace Talsaria.Helpdesk.Agente.Application.Config
{
    public class PipeClientConfiguration
    {
        public int ServerTimeout { get; set; }
        public int ClientTimeout { get; set; }
    }
}
