/*
 * Defines two public constant strings that other code can share as fixed names.
 */
namespace Talsaria.Helpdesk.Infraestrutura.WaitHandle
{
    public static class WaitHandleNames
    {
        /// <summary>
        /// Each value is its constant's own name with a suffix appended.
        /// </summary>
        public const string TALSARIA_TOKEN_SERVICE = "TALSARIA_TOKEN_SERVICE_INSTALLED";
        public const string TALSARIA_TOKEN_REALTIME = "TALSARIA_TOKEN_REALTIME_INSTALLED";
    }
}
