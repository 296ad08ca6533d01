/*
 * Generic Entity Framework Core data access for entities keyed by an integer Id, shared by the
 * concrete repositories. Add, Update and the Remove methods only change tracking state on the
 * context, so nothing reaches the database until SaveAsync runs. TruncateAsync is the exception
 * and deletes immediately. Most reads take trackChanges; when it is false they use AsNoTracking,
 * so returned entities are not watched for changes. Ordering helpers sort by Id, so first and last
 * mean lowest and highest Id.
 */
#nullable enable

namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using Talsaria.Helpdesk.Agente.Domain.Entities;

public abstract class Repository<T> : IRepository<T> where T : BaseEntity<T>
{
    // Protected readonly context and dbset to allow inheritance
    protected readonly DbContext DbContext;
    protected readonly DbSet<T> DbSet;

    public Repository(DbContext context)
    {
        // Argument checking
        ArgumentNullException.ThrowIfNull(context, nameof(context));

        // Init context and dbset
        DbContext = context;
        DbSet = context.Set<T>();
    }

    /// <summary>
    /// Insert <paratemref name="entity"/> on the database
    /// </summary>
    /// <param name="entity">Entity to be inserted</param>
    /// <param name="mantainId">Defines if <paratemref name="entity"/> has it's id kept</param>
    public void Add(T entity, bool mantainId = false)
    {
        // Resetting Id to 0 leaves the key at its default, so EF Core treats it as unset and the
        // database can assign one; pass true to insert with an explicit Id.
        if (!mantainId)
            entity.Id = 0;

        DbSet.Add(entity);
    }

    /// <summary>
    /// Used to update <paratemref name="entity"/> on the database
    /// </summary>
    /// <param name="entity">Entity to be update</param>
    public virtual void Update(T entity)
    {
        // Any instance already tracked with the same Id is detached first, or attaching the
        // incoming object would clash on the key; marking it Modified then writes every property
        // on save.
        var entityFromDb = DbSet.FirstOrDefault(entry => entry.Id.Equals(entity.Id));

        if (entityFromDb != null)
            DbContext.Entry(entityFromDb).State = EntityState.Detached;

        DbContext.Entry(entity).State = EntityState.Modified;
    }

    /// <summary>
    /// Used to remove object using a <paramref name="predicate"/>
    /// </summary>
    /// <param name="predicate">Condition used to remove an entity</param>
    public bool Remove(Func<T, bool> predicate)
    {
        bool success = false;
        // The predicate is a Func, not an Expression, so filtering runs in memory over rows read
        // from the table; only the first match is marked Deleted, and the result is false when
        // none matches.
        var entity = DbSet.FirstOrDefault(predicate);

        if (entity is not null)
        {
            DbContext.Entry(entity).State = EntityState.Deleted;
            success = true;
        }

        return success;
    }

    /// <summary>
    /// Used to remove <paramref name="entity"/> passed as argument
    /// </summary>
    /// <param name="entity">Entity to be deleted</param>
    public bool Remove(T entity) => Remove(entry => entry.Id.Equals(entity.Id));

    public void RemoveRange(Func<T, bool> condition)
    {
        // A null condition removes nothing; matching rows are marked Deleted and removed on the
        // next SaveAsync.
        if (condition is not null)
            DbSet.RemoveRange(DbSet.Where(condition));
    }

    public virtual async Task<IEnumerable<T>> GetAsync(Expression<Func<T, bool>> predicate, bool trackChanges = false)
    {
        return await (trackChanges ? DbSet.Where(predicate) : DbSet.AsNoTracking().Where(predicate)).ToListAsync();
    }

    public virtual async Task<IEnumerable<T>> GetAllAsync(bool trackChanges = false)
    {
        var enderecos = trackChanges ? DbSet : DbSet.AsNoTracking();
        return await enderecos.ToListAsync();
    }

    public virtual async Task<T> GetByIdAsync(int id, bool trackChanges = false)
    {
        var enderecos = trackChanges ? DbSet : DbSet.AsNoTracking();
        return await DbSet.FindAsync(id);
    }

    public virtual async Task<IEnumerable<T>> GetOrderedAsync(int quantity = 0, bool descending = false, Expression<Func<T, bool>>? filter = null, bool trackChanges = false)
    {
        var enderecos = trackChanges ? DbSet : DbSet.AsNoTracking();

        if (filter is not null)
            enderecos = enderecos.Where(filter);

        if (!descending)
            enderecos = enderecos.OrderBy(x => x.Id);
        else enderecos = enderecos.OrderByDescending(x => x.Id);

        // A quantity of zero or less returns every match; for example, quantity 5 with descending
        // true yields the five highest Ids.
        if (quantity > 0)
            enderecos = enderecos.Take(quantity);

        return await enderecos.ToListAsync();
    }

    public virtual Task<T?> GetFirstAsync(Expression<Func<T, bool>>? filter = null, bool trackChanges = false)
    {
        var queryable = trackChanges ? DbSet : DbSet.AsNoTracking();

        if (filter is not null)
            queryable = queryable.Where(filter);

        return queryable.OrderBy(x => x.Id).FirstOrDefaultAsync();
    }

    public virtual Task<T?> GetLastAsync(Expression<Func<T, bool>>? filter = null, bool trackChanges = false)
    {
        var queryable = trackChanges ? DbSet : DbSet.AsNoTracking();

        if (filter is not null)
            queryable = queryable.Where(filter);

        return queryable.OrderByDescending(x => x.Id).FirstOrDefaultAsync();
    }

    public async Task<int> TruncateAsync()
    {
        // ExecuteDeleteAsync issues one DELETE for the whole table at once, bypassing the change
        // tracker and SaveAsync, and returns the number of rows removed.
        return await DbSet.ExecuteDeleteAsync();
    }

    public async Task<int> CountAsync()
    {
        return await DbSet.CountAsync();
    }

    public async Task<int> SaveAsync() => await DbContext.SaveChangesAsync();

    ///<inheritdoc></inheritdoc>
    public void Dispose() => DbContext.Dispose();
}
