namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Services;

/// <summary>
/// Checks a service state by name.
/// </summary>
public interface IServiceStatusReporter
{
    /// <summary>
    /// Retorna se um serviço del nome informado está em execução
    /// </summary>
    /// <param name="serviceName">Nome do serviço</param>
    bool IsServiceRunning(string serviceName);
}
