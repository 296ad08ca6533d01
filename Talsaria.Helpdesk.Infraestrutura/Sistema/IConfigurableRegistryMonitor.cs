/*
 * Internal disposable registry monitor whose Is32BitRegistry flag selects the 32-bit registry
 * view.
 */
using System;
using Microsoft.Win32;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    interface IConfigurableRegistryMonitor : IRegistryMonitor, IDisposable
    {
        bool Is32BitRegistry {get;set;}
    }

}
