using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Services;

/// <summary>
/// Classe responsável por gerenciar e consultar informações de serviços no Linux
/// </summary>
public interface ILinuxServiceManager
{
    /// <summary>
    /// Retorna uma lista de serviços em execução
    /// </summary>
    /// <returns></returns>
    public IEnumerable<SystemctlInfo> ListServices();
    /// <summary>
    /// Returns whether the restart succeeded, by service name.
    /// </summary>
    public bool RestartService(string serviceName);
}
