using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the EventLog entity.
    /// </summary>
    public class EventLogService : GenericAddService<EventLog>, IEventLogService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public EventLogService(IEventLogRepository repository) : base(repository)
        {
        }

        /// <inheritdoc/>
        public async Task<int> CountAsync()
        => await Repository.CountAsync();

        /// <summary>
        /// The oldest event is the one with the lowest Id; an empty table writes nothing.
        /// </summary>
        /// <inheritdoc/>
        public async Task<int> RemoveOldestAsync()
        {
            var oldest = await Repository.GetFirstAsync();
            return oldest != null && Repository.Remove(oldest) ? await Repository.SaveAsync() : 0;
        }

        /// <inheritdoc/>
        public async Task<bool> EventExistsAsync(Expression<Func<EventLog, bool>> predicate)
        => await Repository.GetFirstAsync(predicate) != null;

        /// <inheritdoc/>
        public async Task<IEnumerable<EventLog>> GetNotSentAsync()
        => await Repository.GetAsync(x => !x.IsEnviado);

        /// <inheritdoc/>
        public async Task<int> RemoveSentAsync()
        {
            Repository.RemoveRange(x => x.IsEnviado);
            return await Repository.SaveAsync();
        }

        /// <summary>
        /// An unknown id writes nothing.
        /// </summary>
        /// <inheritdoc/>
        public async Task<int> UpdateIsSentAsync(int id)
        {
            var eventLog = await Repository.GetFirstAsync(x => x.Id == id);
            if (eventLog == null)
                return 0;

            eventLog.IsEnviado = true;
            Repository.Update(eventLog);
            return await Repository.SaveAsync();
        }

        /// <inheritdoc/>
        public async Task<int> TruncateDataAsync()
        => await Repository.TruncateAsync();
    }
}
