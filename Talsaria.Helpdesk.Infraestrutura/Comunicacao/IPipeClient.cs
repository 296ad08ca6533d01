/*
 * Contract for a pipe client: Connect with a timeout, receive text through ReceivedMessage, and
 * Close when done.
 */
using System;
using System.IO.Pipes;

namespace Talsaria.Helpdesk.Infraestrutura.Comunicacao
{
    public interface IPipeClient
    {
        bool IsConnected { get; }

        event Action Connected;

        event Action Disconnected;

        event Action<string> ReceivedMessage;

        void Close();

        void Connect(int timeout);
    }
}
