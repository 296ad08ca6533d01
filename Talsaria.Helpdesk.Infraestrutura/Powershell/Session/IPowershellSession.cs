using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Infraestrutura.Powershell.Session
{
    /// <summary>
    /// Disposable PowerShell session; dispose it after exit or when reconnection attempts run out.
    /// </summary>
    public interface IPowershellSession : IDisposable
    {
        string Token { get; set; }

        /// <summary>
        /// Tempo de inatividade da Sessão, caso não receba nenhum comando serem um período de tempo ela é encerrada.
        /// </summary>
        int InputTimeout { get; set; }

        event EventHandler ReceivedExitCommand;

        /// <summary>
        /// Raised once the number of reconnection attempts given to StartAsync is used up.
        /// </summary>
        event EventHandler MaxReconnectionReached;

        Task StartAsync(string serverUri, int maxReconnectionAttempts);

    }
}
