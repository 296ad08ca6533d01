/*
 * Disposable registry-watch contract: Start and Stop bracket RegChanged notifications, and
 * failures arrive through the Error event.
 */
using Microsoft.Win32;
using System;
using System.IO;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    public interface IRegistryMonitor : IDisposable
    {
        event EventHandler RegChanged;

        event ErrorEventHandler Error;

        void Start();
        void Stop();
    }
}
