/*
 * Runs WMI queries through ManagementObjectSearcher and hands back the result collections.
 * Overloads cover the default scope, an explicit scope, a prebuilt SelectQuery, and a scope opened
 * with privileges enabled under impersonation. The generic overload builds on the scoped search
 * and reads a single property from the first object returned.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Windows;

[SupportedOSPlatform("Windows")]
[ExcludeFromCodeCoverage]
public class WMI : IWMI
{
    public ManagementObjectCollection SearchItens(string query)
    {
        using ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
        // The collection from Get is handed to the caller, while the searcher is disposed when the
        // method exits.
        return searcher.Get();
    }

    public ManagementObjectCollection SearchItens(string query, string scope)
    {
        using ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
        return searcher.Get();
    }

    public ManagementObjectCollection SearchItensWithPrivilege(string query, string scope)
    {
        ConnectionOptions options = new ConnectionOptions();
        // EnablePrivileges turns on the caller's token privileges and Impersonate lets WMI act
        // with the caller's identity, for classes that require either.
        options.EnablePrivileges = true;
        options.Impersonation = ImpersonationLevel.Impersonate; 
        ManagementScope mgmtScope = new ManagementScope(scope, options);
        ObjectQuery objQuery = new ObjectQuery(query);

        using ManagementObjectSearcher searcher = new ManagementObjectSearcher(mgmtScope, objQuery);
        return searcher.Get();
    }
    public ManagementObjectCollection SearchItens(SelectQuery query)
    {
        using ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
        return searcher.Get();
    }
    public T? SearchItens<T>(string query, string scope, string key, T? @default = default)
    {
        // The loop returns on its first pass, so only the first object is read, and an empty
        // result gives @default.
        foreach (var baseObject in SearchItens(query, scope))
        {
            // The cast unboxes the stored value, so the types must match exactly: a uint property
            // read as int throws InvalidCastException, and a null property throws for a value-type
            // T.
            return (T)baseObject[key];
        }

        return @default;
    }
}
