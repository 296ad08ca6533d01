/*
 * Async reads of configuration, process executions, logs, alerts and event logs as legacy
 * entities, plus synchronous SetDatabasePath and RemoveDatabase for the database location.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Domain.Repository.Legacy;
public interface ILegacyRepository
{
    Task<Configuracao> GetConfigurationAsync();
    Task<IEnumerable<ExecucaoProcesso>> GetLastProcessesExecutionAsync();
    Task<IEnumerable<LogDado>> GetLastLogsAsync();
    Task<IEnumerable<AlertaSituacao>> GetAlertsAsync();
    Task<IEnumerable<Entities.Legacy.EventLog>> GetEventLogsAsync();
    void SetDatabasePath(string path);
    void RemoveDatabase();
}
