/*
 * Generic async repository contract for BaseEntity-derived types. Reads go by id, predicate,
 * ordering or first/last position, with trackChanges defaulting to false. Writes go through
 * synchronous Add, Update and Remove, while SaveAsync and TruncateAsync return int tasks.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
public interface IRepository<T> : IDisposable where T : BaseEntity<T>
{
    Task<T> GetByIdAsync(int id, bool trackChanges = false);
    Task<IEnumerable<T>> GetAsync(Expression<Func<T, bool>> predicate, bool trackChanges = false);
    Task<IEnumerable<T>> GetAllAsync(bool trackChanges = false);
    Task<IEnumerable<T>> GetOrderedAsync(int quantity = 0, bool descending = false, Expression<Func<T, bool>> filter = null, bool trackChanges = false);
    Task<T> GetFirstAsync(Expression<Func<T, bool>> filter = null, bool trackChanges = false);
    Task<T> GetLastAsync(Expression<Func<T, bool>> filter = null, bool trackChanges = false);
    void Add(T entity, bool mantainId = false);
    void Update(T entity);
    /// <summary>
    /// The Remove overloads take a Func rather than an Expression, so the condition is a compiled
    /// delegate and not a translatable query.
    /// </summary>
    bool Remove(Func<T, bool> condition);
    bool Remove(T entity);
    void RemoveRange(Func<T, bool> condition);
    Task<int> TruncateAsync();
    Task<int> CountAsync();
    Task<int> SaveAsync();
}
