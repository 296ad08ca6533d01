using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Runtime.Versioning;
using System.ServiceProcess;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Services;

/// <summary>
/// Services are listed through WMI (Win32_Service), which also gives their description and path;
/// state changes go through the service control manager. Nome is the service name and Apelido its
/// display name.
/// </summary>
[ExcludeFromCodeCoverage]
[SupportedOSPlatform("Windows")]
public class WindowsServiceManager : IWindowsServiceManager
{
    private const string SERVICES_QUERY = "SELECT Name, DisplayName, Description, PathName, State, StartMode, DelayedAutoStart FROM Win32_Service";

    private readonly IWMI _wmi;
    private readonly ILogger<WindowsServiceManager> _logger;

    public WindowsServiceManager(IWMI wmi, ILogger<WindowsServiceManager> logger)
    {
        ArgumentNullException.ThrowIfNull(wmi);
        ArgumentNullException.ThrowIfNull(logger);

        _wmi = wmi;
        _logger = logger;
    }

    public ValueTask<IEnumerable<WindowsServiceModel>> GetServicesAsync()
    {
        var services = new List<WindowsServiceModel>();

        try
        {
            using var items = _wmi.SearchItens(SERVICES_QUERY);
            foreach (ManagementBaseObject item in items)
            {
                services.Add(ToModel(item));
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_FAILED_GET_SERVICE_INFORMATION);
        }

        return ValueTask.FromResult<IEnumerable<WindowsServiceModel>>(services);
    }

    public WindowsServiceModel GetServiceByName(string serviceName) =>
        GetServices().FirstOrDefault(x => string.Equals(x.Nome, serviceName, StringComparison.OrdinalIgnoreCase));

    public WindowsServiceModel GetServiceByDisplayName(string displayName) =>
        GetServices().FirstOrDefault(x => string.Equals(x.Apelido, displayName, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// False also when no service has this name.
    /// </summary>
    public bool IsRunning(string serviceName)
    {
        try
        {
            using var service = new ServiceController(serviceName);
            return service.Status == ServiceControllerStatus.Running;
        }
        catch (InvalidOperationException)
        {
            return false;
        }
    }

    /// <summary>
    /// A running service is left as it is. Throws when the service does not exist or does not
    /// reach the running state in time.
    /// </summary>
    public void StartService(string serviceName, int timeoutSeconds)
    {
        using var service = new ServiceController(serviceName);
        if (service.Status == ServiceControllerStatus.Running)
            return;

        _logger.LogInformation(Resources.MSG_STARTING_SERVICE, serviceName);
        service.Start();
        service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(timeoutSeconds));
    }

    /// <summary>
    /// A stopped service is left as it is. Throws when the service does not exist or does not reach
    /// the stopped state in time.
    /// </summary>
    public void StopService(string serviceName, int timeoutSeconds)
    {
        using var service = new ServiceController(serviceName);
        if (service.Status == ServiceControllerStatus.Stopped)
            return;

        _logger.LogInformation(Resources.MSG_STOPPING_SERVICE, serviceName);
        service.Stop();
        service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(timeoutSeconds));
    }

    private IEnumerable<WindowsServiceModel> GetServices() => GetServicesAsync().Result;

    private static WindowsServiceModel ToModel(ManagementBaseObject item)
    {
        var state = item["State"] as string;
        var startMode = item["StartMode"] as string;
        var delayed = item["DelayedAutoStart"] as bool? ?? false;

        var status = state switch
        {
            "Running" => StatusServiceWindows.Iniciado,
            "Paused" or "Pause Pending" => StatusServiceWindows.Pausado,
            _ => StatusServiceWindows.Parado
        };
        var startType = startMode switch
        {
            "Manual" => TipoInicializacao.Manual,
            "Disabled" => TipoInicializacao.Desativado,
            _ when delayed => TipoInicializacao.AutomaticoComAtraso,
            _ => TipoInicializacao.Automatico
        };

        return new WindowsServiceModel(item["Name"] as string, item["Description"] as string, item["DisplayName"] as string,
            item["PathName"] as string, status, startType, null);
    }
}
