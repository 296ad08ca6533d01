/*
 * Reads the legacy helpdesk tables in full through one data context, lets callers point that
 * context at another database file, and can delete that database. RemoveDatabase disposes the
 * shared context, so it has to be the last call made on an instance.
 */
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;
using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Domain.Repository.Legacy;

namespace Talsaria.Helpdesk.Agente.Data.Repositories.Legacy;
public class TalsariaLegacyRepository : ILegacyRepository
{
    private readonly TalsariaHelpdeskDataContext _context;
    public TalsariaLegacyRepository(TalsariaHelpdeskDataContext context)
    {
        ArgumentNullException.ThrowIfNull(context, nameof(context));
        _context = context;
    }

    /// <summary>
    /// Returns the first configuration row, or null when the table is empty. No ordering is
    /// applied, so if there are several rows, which one comes back is not fixed.
    /// </summary>
    public Task<Configuracao> GetConfigurationAsync()
    {
        return _context.Configuracao.FirstOrDefaultAsync();
    }
    public async Task<IEnumerable<ExecucaoProcesso>> GetLastProcessesExecutionAsync()
    {
        return await _context.ExecucaoProcesso.ToListAsync();
    }

    public async Task<IEnumerable<LogDado>> GetLastLogsAsync()
    {
        return await _context.LogDado.ToListAsync();
    }

    public void SetDatabasePath(string path)
    {
        _context.SetDatabasePath(path);
    }
    /// <summary>
    /// The steps run in order: close the connection, delete the database, dispose the context.
    /// After this, the query methods of this instance can no longer use the context.
    /// </summary>
    public void RemoveDatabase()
    {
        _context.Database.CloseConnection();
        _context.Database.EnsureDeleted();
        _context.Dispose();
    }
    public async Task<IEnumerable<AlertaSituacao>> GetAlertsAsync()
    {
        return await _context.AlertaSituacao.ToListAsync();
    }
    public async Task<IEnumerable<EventLog>> GetEventLogsAsync()
    {
        return await _context.EventLog.ToListAsync();
    }
}
