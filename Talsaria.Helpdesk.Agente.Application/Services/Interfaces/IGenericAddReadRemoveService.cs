using Talsaria.Helpdesk.Agente.Domain.Entities;
using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service that adds, reads and removes TEntity rows.
    /// </summary>
    /// <typeparam name="TEntity">Domain type.</typeparam>
    public interface IGenericAddReadRemoveService<TEntity> : IGenericAddReadService<TEntity> where TEntity : BaseEntity<TEntity>
    {
        /// <summary>
        /// Returns the number of rows written, 0 when nothing was removed.
        /// </summary>
        Task<int> RemoveAsync(TEntity entity);
        Task<int> RemoveAsync(Func<TEntity, bool> predicate);
    }
}
