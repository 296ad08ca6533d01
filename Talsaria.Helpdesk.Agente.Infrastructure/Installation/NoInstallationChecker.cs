/*
 * Implements the pre-install check as a no-op that returns an already completed task.
 */
using Talsaria.Helpdesk.Agente.Application.Installation;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Installation;

[ExcludeFromCodeCoverage]
public class NoInstallationChecker : IInstallationChecker
{
    #region IInstallationChecker Implementation

    public Task CheckPreInstallDependenciesAsync()
    {
        return Task.CompletedTask;
    }

    #endregion
}
