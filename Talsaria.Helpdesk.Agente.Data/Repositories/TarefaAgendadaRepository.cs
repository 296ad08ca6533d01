/*
 * Stores scheduled tasks together with two child collections, per-day and per-weekday entries, and
 * loads both collections on every read. Update loads the stored task with its children and copies
 * the incoming scalar values over it. It then reconciles each child collection through an equality
 * comparer: stored children missing from the incoming task are removed, and new ones are added to
 * the stored collection. Nothing here saves, so the caller must save afterwards. Reads are
 * untracked unless trackChanges is true.
 */
using Talsaria.Helpdesk.Agente.Data.Context;
using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Domain.Comparers;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Data.Repositories;
public class TarefaAgendadaRepository : Repository<TarefaAgendada>, ITarefaAgendadaRepository
{
    private TalsariaDbContext _context;
    public TarefaAgendadaRepository(TalsariaDbContext context) : base(context)
    {
        _context = context;
    }

    public override void Update(TarefaAgendada entityToUpdate)
    {
        var entityFromDb = _context.TarefaAgendada
            .Include(c => c.DiasTarefaAgendada)
            .Include(c => c.DiasSemanaTarefaAgendada)
            .FirstOrDefault(t => t.Id == entityToUpdate.Id);

        // When no task has the incoming Id, nothing is changed and no error is raised.
        if (entityFromDb is not null)
        {

            // SetValues copies only scalar properties, so the child collections are reconciled
            // separately below.
            _context.Entry(entityFromDb).CurrentValues.SetValues(entityToUpdate);

            // Gives incoming children the task's Id and drops their reference to the detached copy
            // before comparison, so new rows carry the right foreign key when added.
            UpdateIds(entityToUpdate);

            var diasSemanaToUpdate = entityToUpdate.DiasSemanaTarefaAgendada;
            var diasSemanaFromDb = entityFromDb.DiasSemanaTarefaAgendada;

            var diasTarefaToUpdate = entityToUpdate.DiasTarefaAgendada;
            var diasTarefaFromDb = entityFromDb.DiasTarefaAgendada;

            UpdateRelatedDatabase(diasSemanaToUpdate, diasSemanaFromDb, new DiasSemanaTarefaAgendadaEqualityComparer());
            UpdateRelatedDatabase(diasTarefaToUpdate, diasTarefaFromDb, new DiaTarefaAgendadaEqualityComparer());
        }
    }

    /// <summary>
    /// Works out two set differences with the comparer. For example, stored {Mon, Tue} and incoming
    /// {Tue, Wed} remove Mon and add Wed, and Tue stays untouched. The stored instances are the
    /// ones removed, so the context deletes rows it already tracks.
    /// </summary>
    private void UpdateRelatedDatabase<T>(ICollection<T> daysOfWeekEntityToUpdate, ICollection<T> daysOfWeekEntityFromDb, IEqualityComparer<T> comparer)
    {
        // A null incoming collection counts as empty, so every stored child is removed.
        if (daysOfWeekEntityToUpdate == null)
        {
            daysOfWeekEntityToUpdate = new List<T>();
        }

        // ToList runs both lazy Except queries before the stored collection is changed below.
        var updated = daysOfWeekEntityToUpdate.Except(daysOfWeekEntityFromDb, comparer).ToList();
        var removed = daysOfWeekEntityFromDb.Except(daysOfWeekEntityToUpdate, comparer).ToList();

        removed?.ForEach(x => DbContext.Remove(x));

        if (updated == null)
        {
            return;
        }

        // New children go into the tracked parent's collection, so they are inserted along with it
        // when the context is saved.
        updated.ForEach(x => daysOfWeekEntityFromDb.Add(x));
    }

    private static void UpdateIds(TarefaAgendada entity)
    {
        if (entity.DiasSemanaTarefaAgendada is not null)
        {
            entity.DiasSemanaTarefaAgendada.ToList().ForEach(x =>
            {
                x.TarefaAgendada = null!;
                x.TarefaAgendadaId = entity.Id;
            });
        }

        if (entity.DiasTarefaAgendada is null)
        {
            return;
        }

        entity.DiasTarefaAgendada.ToList().ForEach(x =>
        {
            x.TarefaAgendada = null!;
            x.TarefaAgendadaId = entity.Id;
        });
    }

    /// <summary>
    /// Loads both child collections along with the filtered tasks. A null filter returns every
    /// task.
    /// </summary>
    public override async Task<IEnumerable<TarefaAgendada>> GetAsync(System.Linq.Expressions.Expression<Func<TarefaAgendada, bool>> filter, bool trackChanges = false)
    {
        IQueryable<TarefaAgendada> query = trackChanges ? DbSet : DbSet.AsNoTracking();

        if (filter != null)
        {
            query = query.Where(filter);
        }

        return await query
            .Include(t => t.DiasTarefaAgendada)
            .Include(t => t.DiasSemanaTarefaAgendada)
            .ToListAsync();
    }

    /// <summary>
    /// Returns null when nothing matches. No ordering is applied, so with several matches the one
    /// returned is not fixed.
    /// </summary>
    public override async Task<TarefaAgendada> GetFirstAsync(System.Linq.Expressions.Expression<Func<TarefaAgendada, bool>>? filter = null, bool trackChanges = false)
    {
        IQueryable<TarefaAgendada> query = trackChanges ? DbSet : DbSet.AsNoTracking();

        if (filter != null)
        {
            query = query.Where(filter);
        }

        return await query
            .Include(t => t.DiasTarefaAgendada)
            .Include(t => t.DiasSemanaTarefaAgendada)
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// Unfiltered read that also loads both child collections for every task.
    /// </summary>
    public override async Task<IEnumerable<TarefaAgendada>> GetAllAsync(bool trackChanges = false)
    {
        IQueryable<TarefaAgendada> query = trackChanges ? DbSet : DbSet.AsNoTracking();

        return await query
            .Include(t => t.DiasTarefaAgendada)
            .Include(t => t.DiasSemanaTarefaAgendada)
            .ToListAsync();
    }
}
