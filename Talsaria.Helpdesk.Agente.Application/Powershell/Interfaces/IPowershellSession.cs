using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Interfaces
{
    /// <summary>
    /// Disposable PowerShell session driven over a WebSocket; dispose it after exit or when the
    /// reconnection attempts run out.
    /// </summary>
    public interface IPowershellSession : IDisposable
    {
        string Token { get; set; }

        /// <summary>
        /// Tempo de inatividade da Sessão em segundos, caso não receba nenhum comando nesse período ela é encerrada.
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
