/*
 * Contract for a pipe server: Start it, Write text messages, and watch Connected and Disconnected.
 */
using System;

namespace Talsaria.Helpdesk.Infraestrutura.Comunicacao
{
    public interface IPipeServer
    {
          bool IsConnected { get; }

        event Action Connected;

        event Action Disconnected;

        void Close();

        void Start();

        void Write(string message);
    }
}
