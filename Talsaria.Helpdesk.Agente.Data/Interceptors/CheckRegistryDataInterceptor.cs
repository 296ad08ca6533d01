namespace Talsaria.Helpdesk.Agente.Data.Interceptors;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.RegistryData;

/// <summary>
/// Passes the token and identifier of every configuration row that a save added or changed to
/// IRegistryDataChangedSetter, once the save has succeeded, so whoever waits for them (the macOS
/// token waiter) learns of them.
/// </summary>
public class CheckRegistryDataInterceptor : SaveChangesInterceptor
{
    private readonly IRegistryDataChangedSetter _registryDataChangedSetter;
    private List<Configuracao> _savingConfigurations = new List<Configuracao>();

    public CheckRegistryDataInterceptor(IRegistryDataChangedSetter registryDataChangedSetter)
    {
        ArgumentNullException.ThrowIfNull(registryDataChangedSetter, nameof(registryDataChangedSetter));
        _registryDataChangedSetter = registryDataChangedSetter;
    }

    public override InterceptionResult<int> SavingChanges(DbContextEventData eventData, InterceptionResult<int> result)
    {
        CollectConfigurations(eventData.Context);
        return result;
    }

    public override ValueTask<InterceptionResult<int>> SavingChangesAsync(DbContextEventData eventData, InterceptionResult<int> result, CancellationToken cancellationToken = default)
    {
        CollectConfigurations(eventData.Context);
        return ValueTask.FromResult(result);
    }

    public override int SavedChanges(SaveChangesCompletedEventData eventData, int result)
    {
        NotifyConfigurations();
        return result;
    }

    public override ValueTask<int> SavedChangesAsync(SaveChangesCompletedEventData eventData, int result, CancellationToken cancellationToken = default)
    {
        NotifyConfigurations();
        return ValueTask.FromResult(result);
    }

    public override void SaveChangesFailed(DbContextErrorEventData eventData)
    {
        _savingConfigurations.Clear();
    }

    public override Task SaveChangesFailedAsync(DbContextErrorEventData eventData, CancellationToken cancellationToken = default)
    {
        _savingConfigurations.Clear();
        return Task.CompletedTask;
    }

    private void CollectConfigurations(DbContext context)
    {
        if (context is null)
            return;

        _savingConfigurations = context.ChangeTracker.Entries<Configuracao>()
            .Where(entry => entry.State == EntityState.Added || entry.State == EntityState.Modified)
            .Select(entry => entry.Entity)
            .ToList();
    }

    private void NotifyConfigurations()
    {
        var configurations = _savingConfigurations;
        _savingConfigurations = new List<Configuracao>();

        foreach (var configuracao in configurations)
            _registryDataChangedSetter.SetData(configuracao.Token, configuracao.Identificador);
    }
}
