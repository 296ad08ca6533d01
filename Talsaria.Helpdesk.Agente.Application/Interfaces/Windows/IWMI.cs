/*
 * Windows-only wrapper over System.Management queries, taking a SelectQuery or query text with an
 * optional scope, plus a variant that searches with privileges.
 */
using System.Management;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;

[SupportedOSPlatform("Windows")]
public interface IWMI
{
    ManagementObjectCollection SearchItens(SelectQuery query);
    ManagementObjectCollection SearchItens(string query);
    ManagementObjectCollection SearchItens(string query, string scope);
    T SearchItens<T>(string query, string scope, string key, T @default = default);
    ManagementObjectCollection SearchItensWithPrivilege(string query, string scope);
}
