/*
 * Mutable alert record. Equals compares severity, title, description and type, and GetHashCode
 * combines the same four values, so equal alerts hash alike.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Model;

public class Alerta {
    public GravidadeAlerta gravidade_id { get; set; }
    public string titulo { get; set; }
    public string descricao { get; set; }
    public TipoAlerta alerta_tipo_id { get; set; }

    public override bool Equals(object obj) {
        // Alerta does not overload ==, so this is a reference check that short-circuits comparing
        // an instance with itself.
        if (this == obj)
            return true;

        if (obj is not Alerta a)
            return false;

        return gravidade_id == a.gravidade_id &&
               titulo == a.titulo &&
               descricao == a.descricao &&
               alerta_tipo_id == a.alerta_tipo_id;
    }

    public override int GetHashCode() =>
        HashCode.Combine(gravidade_id, titulo, descricao, alerta_tipo_id);
}
