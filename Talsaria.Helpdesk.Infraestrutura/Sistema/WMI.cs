using System.Management;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    /// <summary>
    /// Runs WQL queries. Where WMI is missing (Mono, outside Windows) the query throws, and the
    /// callers take their error path.
    /// </summary>
    public static class WMI
    {
        public static ManagementObjectCollection BuscarItens(string query, string escopo = "root\\CIMV2")
        {
            using (var searcher = new ManagementObjectSearcher(escopo, query))
            {
                return searcher.Get();
            }
        }

        /// <summary>
        /// Same as BuscarItens, with the caller's privileges enabled, as classes such as
        /// MSStorageDriver_FailurePredictData require.
        /// </summary>
        public static ManagementObjectCollection BuscarItensPrivilegio(string query, string escopo)
        {
            var opcoes = new ConnectionOptions { EnablePrivileges = true, Impersonation = ImpersonationLevel.Impersonate };
            var scope = new ManagementScope(escopo, opcoes);
            using (var searcher = new ManagementObjectSearcher(scope, new ObjectQuery(query)))
            {
                return searcher.Get();
            }
        }
    }
}
