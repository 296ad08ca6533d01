using Talsaria.Helpdesk.Agente.Application.Interfaces.Job;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

/// <summary>
/// Base dos jobs do agente: executa Execute a cada disparo do IAsyncTimer recebido no construtor.
/// </summary>
public abstract class Job : IJob
{
    private readonly IAsyncTimer _timer;

    /// <summary>
    /// Whether the job needs the logged-in user identified; every job of the agent passes false.
    /// </summary>
    protected bool IdentificaUsuario { get; }

    /// <summary>
    /// Construtor padrão.
    /// </summary>
    /// <param name="timer">Objeto que gerencia de forma asyncrona a execução agendada da task</param>
    /// <param name="identificaUsuario">Se o job precisa identificar o usuário logado</param>
    protected Job(IAsyncTimer timer, bool identificaUsuario)
    {
        ArgumentNullException.ThrowIfNull(timer, nameof(timer));

        _timer = timer;
        IdentificaUsuario = identificaUsuario;
        _timer.TimerElapsed += Timer_TimerElapsed;
    }

    /// <inheritdoc/>
    public Task StartAsync(TimeSpan due, TimeSpan period, CancellationToken token)
    => _timer.StartAsync(due, period, token);

    /// <inheritdoc/>
    public Task StopAsync()
    => _timer.StopAsync();

    /// <summary>
    /// O trabalho do job, executado a cada disparo do timer.
    /// </summary>
    protected abstract Task Execute(CancellationToken cancellatonToken);

    /// <summary>
    /// async void because it is an event handler; each job catches and logs its own errors.
    /// </summary>
    private async void Timer_TimerElapsed(object sender, TimerElapsedEventArgs e)
    {
        await Execute(e.CancellationToken);
    }
}
