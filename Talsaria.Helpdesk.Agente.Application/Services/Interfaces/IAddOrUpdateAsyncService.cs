using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service that adds an entity when no matching row is stored, or updates the stored row.
    /// </summary>
    /// <typeparam name="T">Entity BaseEntity child.</typeparam>
    public interface IAddOrUpdateAsyncService<T> where T : BaseEntity<T>
    {
        /// <summary>
        /// Returns the number of rows written.
        /// </summary>
        Task<int> AddOrUpdateAsync(T entity);
    }
}
