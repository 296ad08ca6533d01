using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// AddOrUpdate service for a table of many rows, read with GetAllAsync.
    /// </summary>
    /// <typeparam name="T">Entity BaseEntity child.</typeparam>
    public interface IGetAllAddOrUpdateService<T> : IAddOrUpdateAsyncService<T> where T : BaseEntity<T>
    {
        Task<IEnumerable<T>> GetAllAsync(bool trackChanges = false);
    }
}
