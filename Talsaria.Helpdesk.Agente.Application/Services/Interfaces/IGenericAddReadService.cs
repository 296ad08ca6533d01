using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service that adds and reads TEntity rows.
    /// </summary>
    /// <typeparam name="TEntity">Domain type.</typeparam>
    public interface IGenericAddReadService<TEntity> : IGenericAddService<TEntity> where TEntity : BaseEntity<TEntity>
    {
        Task<IEnumerable<TEntity>> GetAllAsync(bool trackChanges = false);
    }
}
