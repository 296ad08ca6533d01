using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// AddOrUpdate service for a table that holds one row, read with GetAsync.
    /// </summary>
    /// <typeparam name="T">Entity BaseEntity child.</typeparam>
    public interface IGetAddOrUpdateService<T> : IAddOrUpdateAsyncService<T> where T : BaseEntity<T>
    {
        /// <summary>
        /// Returns the first stored entity, or null when there is none.
        /// </summary>
        Task<T> GetAsync(bool trackChanges = false);
    }
}
