using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Services;

/// <summary>
/// Classe responsável por gerenciar e consultar informações de serviços no Windows
/// </summary>
[SupportedOSPlatform("Windows")]
public interface IWindowsServiceManager
{
    /// <summary>
    /// Retorna todos os serviços instalados
    /// </summary>
    public ValueTask<IEnumerable<WindowsServiceModel>> GetServicesAsync();
    /// <summary>
    /// Returns null when no service has this name.
    /// </summary>
    public WindowsServiceModel GetServiceByName(string serviceName);
    /// <summary>
    /// Returns null when no service has this display name.
    /// </summary>
    public WindowsServiceModel GetServiceByDisplayName(string displayName);
    public bool IsRunning(string serviceName);
    /// <summary>
    /// Waits up to timeoutSeconds for the service to reach the running state.
    /// </summary>
    public void StartService(string serviceName, int timeoutSeconds);
    /// <summary>
    /// Waits up to timeoutSeconds for the service to reach the stopped state.
    /// </summary>
    public void StopService(string serviceName, int timeoutSeconds);
}
