/*
 * Compares memory-module records by seven members (type, capacity, maker, number, slot location,
 * serial, speed), so reports of the same modules deduplicate or match across collections.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Comparers;

public class DispositivoMemoriaEqualityComparer : IEqualityComparer<DispositivoMemoria>
{

    public bool Equals(DispositivoMemoria? x, DispositivoMemoria? y)
    {
        if (ReferenceEquals(x, y))
            return true;

        if (x is null)
            return false;

        if (y is null)
            return false;

        return x.TipoId == y.TipoId
            && x.Capacidade == y.Capacidade
            && x.Fabricante == y.Fabricante
            && x.Numero == y.Numero
            && x.Local == y.Local
            && x.Serial == y.Serial
            && x.Velocidade == y.Velocidade;
    }

    public int GetHashCode(DispositivoMemoria obj)
    {
        // HashCode.Combine accepts up to eight values. These seven are exactly the members Equals
        // compares, so modules that Equals accepts hash alike.
        return HashCode.Combine(obj.TipoId, obj.Capacidade, obj.Fabricante, obj.Numero, obj.Local, obj.Serial, obj.Velocidade);
    }

}
