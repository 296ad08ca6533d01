/*
 * Contract for a connectivity watcher: ConnectionChanged carries the new state, Start can take an
 * initial state, and IsConnected judges process ports.
 */
using System;
using System.Collections.Generic;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Infraestrutura.Comunicacao
{
    public interface IConnectionMonitor
    {
        event EventHandler<bool> ConnectionChanged;
        void Start();
        void Start(bool isConnected);

        void Stop();

        bool IsConnected(IEnumerable<ProcessPort> processes);
    }
}
