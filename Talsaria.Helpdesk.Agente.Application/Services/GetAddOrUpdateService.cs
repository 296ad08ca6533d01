using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using System.Linq;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service with an AddOrUpdateAsync method that creates a new entity if there's no entity on the database.
    /// Or update the entity instead.
    /// It also has a GetAsync method to return the first entity in the database.
    /// </summary>
    /// <typeparam name="T">Entity BaseEntity child.</typeparam>
    public abstract class GetAddOrUpdateService<T> : AddOrUpdateAsyncService<T>, IGetAddOrUpdateService<T> where T : BaseEntity<T>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        protected GetAddOrUpdateService(IRepository<T> repository) : base(repository)
        {

        }

        /// <inheritdoc/>
        public virtual async Task<T> GetAsync(bool trackChanges = false)
        => (await Repository.GetAllAsync(trackChanges)).FirstOrDefault();
    }
}
