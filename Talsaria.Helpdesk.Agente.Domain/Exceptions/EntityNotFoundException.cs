using System;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Domain.Exceptions
{
    /// <summary>
    /// Representa um erro onde a entidade informada não existe.
    /// </summary>
    public class EntityNotFoundException : Exception
    {
        public int EntityId { get; set; }

        /// <summary>
        /// The message comes from the localized resource, with the id as its first format argument.
        /// </summary>
        public EntityNotFoundException(int entityId) : base(string.Format(Resources.MSG_ENTITY_NOT_FOUND, entityId))
        {
            this.EntityId = entityId;
        }
    }
}
