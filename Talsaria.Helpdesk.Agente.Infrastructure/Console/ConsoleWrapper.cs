/*
 * Forwards console reads and writes to System.Console and adds a line read that Ctrl+C can abort.
 * The constructor hooks a Ctrl+C handler that stops the process from ending and signals an event;
 * CancelableReadLine races a background read against a wait on that event. Dispose unhooks the
 * handler.
 */
using Talsaria.Helpdesk.Agente.Application.Console;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using IConsoleClass = System.Console;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Console
{
    [ExcludeFromCodeCoverage]
    public class ConsoleWrapper : IConsole, IDisposable
    {
        /// <summary>
        /// Starts unsignaled; each Ctrl+C sets it, and the wait that observes it resets it.
        /// </summary>
        private readonly AutoResetEvent _autoResetEvent = new AutoResetEvent(false);
        public event ConsoleCancelEventHandler CancelKeyPress
        {
            add => IConsoleClass.CancelKeyPress += value;
            remove => IConsoleClass.CancelKeyPress -= value;
        }

        public ConsoleWrapper()
        {
            IConsoleClass.CancelKeyPress += ConsoleCancelKeyPress;
        }

        public string ReadLine()
            => IConsoleClass.ReadLine();

        /// <summary>
        /// Aplica cancelamento com Ctrl+C no console de forma async
        /// https://stackoverflow.com/a/57615540
        /// </summary>
        public async Task<string> CancelableReadLine()
        {
            Task<string> readLineTask = Task.Factory.StartNew(IConsoleClass.ReadLine);
            var waiterCancel = new CancellationTokenSource();
            // WaitAny returns 0 only when the Ctrl+C event fired; the token's handle lets this
            // waiter end once the read wins.
            Task<bool> cancelTask = Task.Factory.StartNew(() => WaitHandle.WaitAny(new WaitHandle[] { _autoResetEvent, waiterCancel.Token.WaitHandle }) == 0);

            Task first = await Task.WhenAny(readLineTask, cancelTask);
            // Releases the waiter when the read finished first; a pending read keeps running after
            // a cancel.
            waiterCancel.Cancel();
            // A null line means input ended and is treated as a cancellation.
            if (first == readLineTask && readLineTask.Result != null)
                return readLineTask.Result;

            throw new ArgumentException(Linguagem.Resources.MSG_CANCELLED_INPUT);
        }

        public void Write(string text)
            => IConsoleClass.Write(text);

        public void WriteLine(string text)
            => IConsoleClass.WriteLine(text);

        private void ConsoleCancelKeyPress(object sender, ConsoleCancelEventArgs e)
        {
            e.Cancel = true;
            _autoResetEvent.Set();
        }

        public void Dispose()
            => IConsoleClass.CancelKeyPress -= ConsoleCancelKeyPress;
    }
}
