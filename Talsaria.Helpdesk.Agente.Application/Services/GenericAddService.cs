using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Generic Service class that has a method to Add AssetManagement Domain entities.
    /// </summary>
    /// <typeparam name="TEntity">Domain type.</typeparam>
    public abstract class GenericAddService<TEntity> : IGenericAddService<TEntity> where TEntity : BaseEntity<TEntity>
    {
        /// <summary>
        /// Repository of TEntity.
        /// </summary>
        protected IRepository<TEntity> Repository { get; }

        /// <summary>
        /// Generic Service constructor.
        /// </summary>
        /// <param name="repository">Repository of TEntity.</param>
        protected GenericAddService(IRepository<TEntity> repository)
        {
            ArgumentNullException.ThrowIfNull(repository);
            Repository = repository;
        }

        /// <inheritdoc/>
        public virtual async Task<int> AddAsync(TEntity entity)
        {
            Repository.Add(entity);
            return await Repository.SaveAsync();
        }
    }
}
