/*
 * Treats two WindowsServiceModel instances as the same service when their Nome values are equal
 * under ==, ignoring every other property; the hash comes from Nome alone so that it matches.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Comparers;

public class WindowsServiceModelComparer : IEqualityComparer<WindowsServiceModel>
{
    public bool Equals(WindowsServiceModel x, WindowsServiceModel y)
    {
        if (ReferenceEquals(x, y))
            return true;

        if (ReferenceEquals(x, null))
            return false;

        if (ReferenceEquals(y, null))
            return false;

        return x.Nome == y.Nome;
    }

    public int GetHashCode([DisallowNull] WindowsServiceModel obj) => obj.Nome.GetHashCode();
}
