using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Services;

/// <summary>
/// Classe responsável por fazer parser da lista de serviços do linux, que são específicos de cada distribuição
/// </summary>
public interface ISystemctlParser
{
    /// <summary>
    /// Retorna uma lista de serviços em execução
    /// </summary>
    /// <returns></returns>
    public IEnumerable<SystemctlInfo> ListServices();

}
