/*
 * Treats two DiaSemanaTarefaAgendada entries as equal when they share TarefaAgendadaId and
 * DiaDaSemana, ignoring other members. It hashes the two by XOR.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Comparers;

public class DiasSemanaTarefaAgendadaEqualityComparer : IEqualityComparer<DiaSemanaTarefaAgendada>
{
    public bool Equals(DiaSemanaTarefaAgendada? x, DiaSemanaTarefaAgendada? y)
    {
        if (ReferenceEquals(x, y))
            return true;

        if (x is null)
            return false;

        if (y is null)
            return false;

        return x.TarefaAgendadaId == y.TarefaAgendadaId
            && x.DiaDaSemana == y.DiaDaSemana;
    }

    public int GetHashCode(DiaSemanaTarefaAgendada obj)
    {
        // Equal pairs always XOR to the same value. Distinct pairs that collide are still
        // separated by Equals.
        return obj.TarefaAgendadaId.GetHashCode() ^ obj.DiaDaSemana.GetHashCode();
    }
}
