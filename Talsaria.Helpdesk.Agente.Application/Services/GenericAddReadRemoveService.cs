using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Generic Service class that has methods to Add, Read and Remove AssetManagement Domain entities.
    /// </summary>
    /// <typeparam name="TEntity">Domain type.</typeparam>
    public abstract class GenericAddReadRemoveService<TEntity> : GenericAddReadService<TEntity>, IGenericAddReadRemoveService<TEntity> where TEntity : BaseEntity<TEntity>
    {
        /// <summary>
        /// Generic Service constructor.
        /// </summary>
        /// <param name="repository">Repository of TEntity.</param>
        protected GenericAddReadRemoveService(IRepository<TEntity> repository) : base(repository)
        { }

        /// <inheritdoc/>
        public async Task<int> RemoveAsync(TEntity entity)
        => Repository.Remove(entity) ? await Repository.SaveAsync() : 0;

        /// <inheritdoc/>
        public async Task<int> RemoveAsync(System.Func<TEntity, bool> predicate)
        => Repository.Remove(predicate) ? await Repository.SaveAsync() : 0;
    }
}
