/*
 * Exposes a DataChanged event carrying RegistryDataEventArgs for subscribers to observe.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Domain.RegistryData;

public interface IRegistryDataChangedNotifier
{
    event EventHandler<RegistryDataEventArgs> DataChanged;
}
