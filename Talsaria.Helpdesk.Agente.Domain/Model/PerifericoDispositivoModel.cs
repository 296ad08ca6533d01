/*
 * Immutable peripheral description with value equality over type, name, manufacturer and model.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Model;

public class PerifericoDispositivoModel : IEquatable<PerifericoDispositivoModel> {
    public PerifericoDispositivoModel(TipoPeriferico tipoId, string nome, string fabricante, string modelo) {
        TipoId = tipoId;
        Nome = nome;
        Fabricante = fabricante;
        Modelo = modelo;
    }

    public TipoPeriferico TipoId { get; }
    public string Nome { get; }
    public string Fabricante { get; }
    public string Modelo { get; }

    /// <summary>
    /// A null argument gives false; strings are compared ordinally and case-sensitively by ==.
    /// </summary>
    public bool Equals(PerifericoDispositivoModel obj) {
        if (obj == null) {
            return false;
        }

        return TipoId == obj.TipoId &&
               Nome == obj.Nome &&
               Fabricante == obj.Fabricante &&
               Modelo == obj.Modelo;
    }

    public override bool Equals(object obj) {
        // The as cast turns any object that is not a peripheral into null, so it compares unequal.
        return Equals(obj as PerifericoDispositivoModel);
    }

    /// <summary>
    /// Hashes the same four values that Equals compares, so equal peripherals produce equal hashes.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(TipoId, Nome, Fabricante, Modelo);
}
