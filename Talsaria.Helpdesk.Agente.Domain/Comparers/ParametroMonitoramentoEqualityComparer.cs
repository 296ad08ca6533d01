/*
 * Compares monitoring parameters by their scalar members and then by their Passos steps as an
 * unordered set. GetHashCode mirrors that, hashing the steps order-independently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Comparers;

public class ParametroMonitoramentoEqualityComparer : IEqualityComparer<ParametroMonitoramento>
{
    public bool Equals(ParametroMonitoramento? x, ParametroMonitoramento? y)
    {
        if (ReferenceEquals(x, y))
            return true;

        if (x is null)
            return false;

        if (y is null)
            return false;

        // Comparing Count() first rejects step lists of different lengths cheaply. It also makes
        // both Passos null compare true (null == null). Exactly one null compares false.
        var equals = x.Id == y.Id
               && x.TipoCondicaoId == y.TipoCondicaoId
               && x.NomeServico == y.NomeServico
               && x.GatilhoAcaoPadraoId == y.GatilhoAcaoPadraoId
               && x.TecnicoId == y.TecnicoId
               && x.CategoriaPrimariaId == y.CategoriaPrimariaId
               && x.CategoriaSecundariaId == y.CategoriaSecundariaId
               && x.Script == y.Script
               && x.ExtensaoScript == y.ExtensaoScript
               && x.TipoAcaoId == y.TipoAcaoId
               && x.EmailEnvio == y.EmailEnvio
               && x.Passos?.Count() == y.Passos?.Count()
               ;

        // ComparePassos runs only after the counts matched. If x.Passos is null, y.Passos is null
        // too, which the null-forgiving operator relies on.
        if (equals)
            equals = ComparePassos(x.Passos, y.Passos!);

        return equals;
    }

    /// <summary>
    /// Set comparison ignores order and duplicates after the count check. For example, [A,A,B]
    /// against [A,B,B] gives counts 3 and 3 and sets {A,B}, so they are equal. [A,B] against
    /// [A,A,B] fails on count first.
    /// </summary>
    private static bool ComparePassos(IEnumerable<PassoMonitoramento>? x, IEnumerable<PassoMonitoramento> y)
    {
        if (ReferenceEquals(x, y))
            return true;

        if (x is null || y is null)
            return false;

        // HashSet uses the step type's own Equals and GetHashCode.
        HashSet<PassoMonitoramento> xSet = new HashSet<PassoMonitoramento>(x);
        HashSet<PassoMonitoramento> ySet = new HashSet<PassoMonitoramento>(y);

        return xSet.SetEquals(ySet);
    }

    public int GetHashCode(ParametroMonitoramento obj)
    {
        HashCode hashCode = new HashCode();

        hashCode.Add(base.GetHashCode());
        // Id is compared in Equals but not hashed. Leaving a member out only widens buckets,
        // whereas hashing a member Equals ignores would break lookups.
        hashCode.Add(obj.TipoCondicaoId);
        hashCode.Add(obj.NomeServico);
        hashCode.Add(obj.GatilhoAcaoPadraoId);
        hashCode.Add(obj.CategoriaPrimariaId);
        hashCode.Add(obj.CategoriaSecundariaId);
        hashCode.Add(obj.TecnicoId);
        hashCode.Add(obj.Script);
        hashCode.Add(obj.ExtensaoScript);
        hashCode.Add(obj.TipoAcaoId);
        hashCode.Add(obj.EmailEnvio);

        // Steps are hashed without regard to order or duplicates, as in Equals.
        if (obj.Passos != null)
        {
            // XOR over distinct steps is order-independent. Steps [A,B,A] and [B,A] both yield
            // hash(A)^hash(B), and null steps contribute 0.
            int passosHash = 0;
            foreach (var passo in obj.Passos.Distinct())
                passosHash ^= passo?.GetHashCode() ?? 0;
            hashCode.Add(passosHash);
        }

        return hashCode.ToHashCode();
    }
}
