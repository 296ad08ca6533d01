/*
 * Alert status entity with a type, a state, a timestamp that defaults to creation time, and a tag;
 * Equals compares Data through the IsInRange extension with 1000 instead of exactly.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Extensions;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class AlertaSituacao : BaseEntity<AlertaSituacao>
    {
        public TipoAlerta AlertaTipoId { get; set; } = TipoAlerta.EspacoEmDisco;
        public EstadoAlerta Situacao { get; set; } = EstadoAlerta.Erro;
        public DateTime Data { get; set; } = DateTime.Now;

        public string Tag { get; set; }

        public override bool Equals(AlertaSituacao alertaSituacao)
        {
            if (!base.Equals(alertaSituacao)) return false;

            return Id == alertaSituacao.Id && AlertaTipoId == alertaSituacao.AlertaTipoId && Situacao == alertaSituacao.Situacao && Data.IsInRange(alertaSituacao.Data, 1000) && Tag == alertaSituacao.Tag;
        }

        public override int GetHashCode()
        {
            // Data and Tag stay out of the hash, so records that Equals accepts despite unequal
            // Data still hash alike.
            HashCode hash = new HashCode();
            hash.Add(base.GetHashCode());
            hash.Add(AlertaTipoId);
            hash.Add(Situacao);
            return hash.ToHashCode();
        }
    }
}
