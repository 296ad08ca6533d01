using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of process executions with only the generic operations.
/// </summary>
public interface IExecucaoProcessoRepository : IRepository<ExecucaoProcesso>
{
}
