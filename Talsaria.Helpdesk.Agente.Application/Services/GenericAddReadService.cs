using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Generic Service class that has methods to Add and Read AssetManagement Domain entities.
    /// </summary>
    /// <typeparam name="TEntity">Domain type.</typeparam>
    public abstract class GenericAddReadService<TEntity> : GenericAddService<TEntity>, IGenericAddReadService<TEntity> where TEntity : BaseEntity<TEntity>
    {
        /// <summary>
        /// Generic Service constructor.
        /// </summary>
        /// <param name="repository">Repository of TEntity.</param>
        protected GenericAddReadService(IRepository<TEntity> repository) : base(repository)
        { }

        /// <inheritdoc/>
        public async Task<IEnumerable<TEntity>> GetAllAsync(bool trackChanges = false)
        => await Repository.GetAllAsync(trackChanges);
    }
}
