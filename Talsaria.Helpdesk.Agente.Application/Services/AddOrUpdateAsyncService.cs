using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service with an AddOrUpdateAsync method that creates a new entity if there's no entity on the database.
    /// Or update the entity instead.
    /// </summary>
    /// <typeparam name="T">Entity BaseEntity child.</typeparam>
    public abstract class AddOrUpdateAsyncService<T> : IAddOrUpdateAsyncService<T> where T : BaseEntity<T>
    {
        /// <summary>
        /// Repository of T.
        /// </summary>
        protected IRepository<T> Repository { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        protected AddOrUpdateAsyncService(IRepository<T> repository)
        {
            ArgumentNullException.ThrowIfNull(repository);
            Repository = repository;
        }

        /// <summary>
        /// Updates the first stored entity with the values of this one, or adds it when the table is empty.
        /// </summary>
        /// <inheritdoc/>
        public virtual async Task<int> AddOrUpdateAsync(T entity)
        => await AddOrUpdateAsync(entity, null);

        /// <summary>
        /// Updates the first stored entity matching the filter with the values of this one, keeping the
        /// stored Id, or adds it when none matches. A null filter matches any stored entity.
        /// </summary>
        /// <param name="entity">Entity to add or update.</param>
        /// <param name="filter">Which stored entity this one replaces.</param>
        /// <returns>Number of rows written.</returns>
        protected async Task<int> AddOrUpdateAsync(T entity, Expression<Func<T, bool>> filter)
        {
            var stored = await Repository.GetFirstAsync(filter, trackChanges: false);

            if (stored == null)
            {
                Repository.Add(entity);
            }
            else
            {
                entity.Id = stored.Id;
                Repository.Update(entity);
            }

            return await Repository.SaveAsync();
        }
    }
}
