using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces.Legacy
{
    /// <summary>
    /// Reads the data of the former agent's database, to carry it into the new one.
    /// RemoveDatabase should run only after every read the migration needs has finished.
    /// </summary>
    public interface ITalsariaLegacyService
    {
        void SetDatabasePath(string path);
        Task<Configuracao> GetConfiguracaoAsync();
        Task<IEnumerable<ExecucaoProcesso>> GetLastProcessesExecutionAsync();
        Task<IEnumerable<LogDado>> GetLastLogsAsync();
        Task<IEnumerable<AlertaSituacao>> GetAlertsAsync();
        Task<IEnumerable<EventLog>> GetEventLogsAsync();
        void RemoveDatabase();
    }
}
