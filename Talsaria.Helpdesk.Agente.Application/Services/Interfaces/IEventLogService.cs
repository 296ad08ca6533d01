using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the EventLog entity, the events read from the event viewer.
    /// </summary>
    public interface IEventLogService : IGenericAddService<EventLog>
    {
        Task<int> CountAsync();

        /// <summary>
        /// Removes the oldest stored event.
        /// </summary>
        Task<int> RemoveOldestAsync();
        Task<bool> EventExistsAsync(Expression<Func<EventLog, bool>> predicate);
        Task<IEnumerable<EventLog>> GetNotSentAsync();
        Task<int> RemoveSentAsync();

        /// <summary>
        /// Marks the event with this id as sent.
        /// </summary>
        Task<int> UpdateIsSentAsync(int id);
        Task<int> TruncateDataAsync();
    }
}
