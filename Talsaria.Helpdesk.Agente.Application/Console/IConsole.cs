/*
 * Declares a disposable console abstraction with a cancel-key event, blocking and awaitable line
 * reads, and text writes.
 */
using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Console
{
    public interface IConsole : IDisposable
    {
        event ConsoleCancelEventHandler CancelKeyPress;
        string ReadLine();
        Task<string> CancelableReadLine();
        void Write(string text);
        void WriteLine(string text);
    }
}
