using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for a configuration table that holds a single row. Fields are changed by name; the row is
    /// created when the table is still empty.
    /// </summary>
    /// <typeparam name="T">Entity BaseEntity child.</typeparam>
    public abstract class SingleRowAddUpdateService<T> : GetAddOrUpdateService<T> where T : BaseEntity<T>, new()
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        protected SingleRowAddUpdateService(IRepository<T> repository) : base(repository)
        {

        }

        /// <summary>
        /// The single row; while the table is still empty, a blank one (not saved), so that a first
        /// start reads the default values instead of nothing.
        /// </summary>
        public override async Task<T> GetAsync(bool trackChanges = false)
        => await base.GetAsync(trackChanges) ?? new T();

        /// <summary>
        /// Sets each named property of the stored row to its value and saves the row.
        /// </summary>
        /// <param name="changes">Property name and new value.</param>
        /// <returns>Number of rows written.</returns>
        protected async Task<int> ChangeConfiguration(params (string Property, object Value)[] changes)
        {
            var row = await Repository.GetFirstAsync(trackChanges: false);
            var isNew = row == null;
            row ??= new T();

            foreach (var (property, value) in changes)
            {
                var propertyInfo = typeof(T).GetProperty(property)
                    ?? throw new ArgumentException(property, nameof(changes));
                propertyInfo.SetValue(row, value);
            }

            if (isNew)
                Repository.Add(row);
            else
                Repository.Update(row);

            return await Repository.SaveAsync();
        }
    }
}
