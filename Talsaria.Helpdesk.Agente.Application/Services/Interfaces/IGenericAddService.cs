using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service that adds TEntity rows.
    /// </summary>
    /// <typeparam name="TEntity">Domain type.</typeparam>
    public interface IGenericAddService<TEntity> where TEntity : BaseEntity<TEntity>
    {
        /// <summary>
        /// Adds the entity and saves; returns the number of rows written.
        /// </summary>
        Task<int> AddAsync(TEntity entity);
    }
}
