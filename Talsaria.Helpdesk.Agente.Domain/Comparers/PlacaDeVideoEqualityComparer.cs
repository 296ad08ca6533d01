/*
 * Equality comparer for PlacaDeVideo that treats two video cards as equal when all sixteen listed
 * properties match, so hashed collections given this comparer group cards by property values
 * instead of by reference; GetHashCode feeds the same properties into a HashCode builder.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Comparers;

public class PlacaDeVideoEqualityComparer : IEqualityComparer<PlacaDeVideo>
{
    public bool Equals(PlacaDeVideo x, PlacaDeVideo y)
    {
        // The same reference, including both sides null, counts as equal before any property is
        // read.
        if (ReferenceEquals(x, y))
            return true;

        // Both-null was handled above, so a single null side here is never equal.
        if (ReferenceEquals(x, null))
            return false;

        if (ReferenceEquals(y, null))
            return false;

        // Each property is compared with ==, so string properties must match exactly and
        // case-sensitively, and any type without an == overload compares by reference.
        return x.Nome == y.Nome
            && x.IdDispositivo == y.IdDispositivo
            && x.ProcessadorVideo == y.ProcessadorVideo
            && x.MemoriaRAM == y.MemoriaRAM
            && x.TipoDAC == y.TipoDAC
            && x.DriversInstalados == y.DriversInstalados
            && x.VersaoDriver == y.VersaoDriver
            && x.DataDriver == y.DataDriver
            && x.ArquiteturaVideo == y.ArquiteturaVideo
            && x.TaxaAtualizacaoMaxima == y.TaxaAtualizacaoMaxima
            && x.TaxaAtualizacaoMinima == y.TaxaAtualizacaoMinima
            && x.TaxaAtualizacaoAtual == y.TaxaAtualizacaoAtual
            && x.BitsPerPixel == y.BitsPerPixel
            && x.IdInstanciaDispositivo == y.IdInstanciaDispositivo
            && x.Fabricante == y.Fabricante
            && x.Resolucao == y.Resolucao;
    }
    public int GetHashCode(PlacaDeVideo obj)
    {
        var hashcode = new HashCode();
        hashcode.Add(base.GetHashCode());
        // Properties are added in the same order they are compared in Equals, so cards that Equals
        // accepts contribute identical values here.
        hashcode.Add(obj.Nome);
        hashcode.Add(obj.IdDispositivo);
        hashcode.Add(obj.ProcessadorVideo);
        hashcode.Add(obj.MemoriaRAM);
        hashcode.Add(obj.TipoDAC);
        hashcode.Add(obj.DriversInstalados);
        hashcode.Add(obj.VersaoDriver);
        hashcode.Add(obj.DataDriver);
        hashcode.Add(obj.ArquiteturaVideo);
        hashcode.Add(obj.TaxaAtualizacaoMaxima);
        hashcode.Add(obj.TaxaAtualizacaoMinima);
        hashcode.Add(obj.TaxaAtualizacaoAtual);
        hashcode.Add(obj.BitsPerPixel);
        hashcode.Add(obj.IdInstanciaDispositivo);
        hashcode.Add(obj.Fabricante);
        hashcode.Add(obj.Resolucao);

        return hashcode.ToHashCode();
    }
}
