/*
 * Compares ProgramaModel entries by name, company, version and install date, with string.Compare
 * being culture-aware and case-sensitive. The hash leaves out DataInstalacao; this stays
 * consistent because equal entries also share the three hashed strings.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Comparers;

public class SoftwarePackageEqualityComparer : IEqualityComparer<ProgramaModel>
{
    public bool Equals(ProgramaModel x, ProgramaModel y)
    {
        if (object.ReferenceEquals(x, y))
            return true;
        if (x == null || y == null)
            return false;

        return string.Compare(x.Nome, y.Nome) == 0 &&
            string.Compare(x.Empresa, y.Empresa) == 0 &&
            string.Compare(x.Versao, y.Versao) == 0 &&
            x.DataInstalacao == y.DataInstalacao;
    }

    public int GetHashCode([DisallowNull] ProgramaModel obj) => HashCode.Combine(obj.Nome, obj.Versao, obj.Empresa);
}
