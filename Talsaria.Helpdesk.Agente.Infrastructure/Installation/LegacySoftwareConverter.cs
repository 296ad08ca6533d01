/*
 * Runs a registered set of entity converter handlers against a single legacy data service.
 * Handlers are added with AddHandler, then ConvertDataFromOldApplication points the service at a
 * database file and awaits each handler in the order added. RemoveDatabase passes deletion on to
 * the same service.
 */
using Talsaria.Helpdesk.Agente.Application.Installation;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces.Legacy;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Installation;

public class LegacySoftwareConverter : ILegacySoftwareConverter
{
    private readonly ITalsariaLegacyService _talsariaLegacyService;
    /// <summary>
    /// Handlers run in insertion order, and duplicates or nulls are not filtered out.
    /// </summary>
    private readonly List<IEntityConverterHandler> _legacySoftwareConverters;

    public LegacySoftwareConverter(ITalsariaLegacyService talsariaLegacyService)
    {
        ArgumentNullException.ThrowIfNull(talsariaLegacyService);

        _legacySoftwareConverters = new List<IEntityConverterHandler>();
        _talsariaLegacyService = talsariaLegacyService;
    }

    public void AddHandler(IEntityConverterHandler handler)
    {
        _legacySoftwareConverters.Add(handler);
    }

    /// <summary>
    /// The path must be set before any handler runs, because every handler reads through this one
    /// service. Handlers run one after another, never in parallel. An exception escaping a handler
    /// stops the remaining ones.
    /// </summary>
    public async Task ConvertDataFromOldApplication(string dbPath)
    {
        _talsariaLegacyService.SetDatabasePath(dbPath);

        foreach (var converter in _legacySoftwareConverters)
        {
            await converter.ConvertData(_talsariaLegacyService);
        }
    }

    public void RemoveDatabase()
    {
        _talsariaLegacyService.RemoveDatabase();
    }
}
