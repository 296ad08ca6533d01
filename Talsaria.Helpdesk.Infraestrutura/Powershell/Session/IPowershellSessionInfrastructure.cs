/*
 * Disposable bundle of what a session uses: a WebSocket client, a runspace, a command adapter and
 * an AutoMapper mapper, with CreateAdapter and CreateRunspace as separate setup calls.
 */
using AutoMapper;
using Talsaria.Helpdesk.Infraestrutura.Client.Powershel;
using Talsaria.Helpdesk.Infraestrutura.WebSocket;
using System;

namespace Talsaria.Helpdesk.Infraestrutura.Powershell.Session
{
    public interface IPowershellSessionInfrastructure : IDisposable
    {
        IEventWebSocketClient WebSocket { get; }
        IPowershellRunSpace Runspace { get; }
        IPowershellCommandAdapter PowershellCommandAdapter { get; }
        IMapper PowershellMapper { get; }

        void CreateAdapter();
        void CreateRunspace();
    }
  
}
