/*
 * Treats two DiaTarefaAgendada entries as equal when they share TarefaAgendadaId and Dia, ignoring
 * every other member. It hashes those two values combined by XOR.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Comparers;

public class DiaTarefaAgendadaEqualityComparer : IEqualityComparer<DiaTarefaAgendada>
{
    public bool Equals(DiaTarefaAgendada? x, DiaTarefaAgendada? y)
    {
        if (ReferenceEquals(x, y))
            return true;

        if (x is null)
            return false;

        if (y is null)
            return false;

        return x.TarefaAgendadaId == y.TarefaAgendadaId
            && x.Dia == y.Dia;
    }

    public int GetHashCode(DiaTarefaAgendada obj)
    {
        // XOR is symmetric, so swapped values can give the same hash. That only slows hashed
        // lookups, because Equals still decides.
        return obj.TarefaAgendadaId.GetHashCode() ^ obj.Dia.GetHashCode();
    }
}
