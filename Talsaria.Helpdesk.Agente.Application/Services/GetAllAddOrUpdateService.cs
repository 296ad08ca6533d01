using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service with an AddOrUpdateAsync method that creates a new entity if there's no entity on the database.
    /// Or update the entity instead.
    /// It also has a GetAllAsync method to return all the entities in the database.
    /// </summary>
    /// <typeparam name="T">Entity BaseEntity child.</typeparam>
    public abstract class GetAllAddOrUpdateService<T> : AddOrUpdateAsyncService<T>, IGetAllAddOrUpdateService<T> where T : BaseEntity<T>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        protected GetAllAddOrUpdateService(IRepository<T> repository) : base(repository)
        {
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<T>> GetAllAsync(bool trackChanges = false)
        => await Repository.GetAllAsync(trackChanges);
    }
}
