using System.Linq.Expressions;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Tests.Application;

/// <summary>
/// IRepository over a list, for the service tests: ids are given on Add, SaveAsync returns the
/// number of changes made since the last save, like the database one.
/// </summary>
public class InMemoryRepository<T> : IRepository<T> where T : BaseEntity<T>
{
    public List<T> Rows { get; } = new();
    private int _pending;
    private int _nextId = 1;

    public void Add(T entity, bool mantainId = false)
    {
        if (!mantainId) entity.Id = _nextId++;
        Rows.Add(entity);
        _pending++;
    }

    public void Update(T entity)
    {
        Rows[Rows.FindIndex(x => x.Id == entity.Id)] = entity;
        _pending++;
    }

    public bool Remove(Func<T, bool> condition)
    {
        var row = Rows.FirstOrDefault(condition);
        if (row == null) return false;
        Rows.Remove(row);
        _pending++;
        return true;
    }

    public bool Remove(T entity) => Remove(x => x.Id == entity.Id);
    public void RemoveRange(Func<T, bool> condition) => _pending += Rows.RemoveAll(x => condition(x));
    public Task<T> GetByIdAsync(int id, bool trackChanges = false) => Task.FromResult(Rows.FirstOrDefault(x => x.Id == id));
    public Task<IEnumerable<T>> GetAsync(Expression<Func<T, bool>> predicate, bool trackChanges = false) => Task.FromResult(Rows.Where(predicate.Compile()).ToList().AsEnumerable());
    public Task<IEnumerable<T>> GetAllAsync(bool trackChanges = false) => Task.FromResult(Rows.ToList().AsEnumerable());
    public Task<IEnumerable<T>> GetOrderedAsync(int quantity = 0, bool descending = false, Expression<Func<T, bool>> filter = null, bool trackChanges = false) => throw new NotSupportedException();
    public Task<T> GetFirstAsync(Expression<Func<T, bool>> filter = null, bool trackChanges = false) => Task.FromResult(Rows.OrderBy(x => x.Id).FirstOrDefault(filter?.Compile() ?? (_ => true)));
    public Task<T> GetLastAsync(Expression<Func<T, bool>> filter = null, bool trackChanges = false) => Task.FromResult(Rows.OrderBy(x => x.Id).LastOrDefault(filter?.Compile() ?? (_ => true)));

    public Task<int> TruncateAsync()
    {
        var count = Rows.Count;
        Rows.Clear();
        return Task.FromResult(count);
    }

    public Task<int> CountAsync() => Task.FromResult(Rows.Count);

    public Task<int> SaveAsync()
    {
        var saved = _pending;
        _pending = 0;
        return Task.FromResult(saved);
    }

    public void Dispose() { }
}
