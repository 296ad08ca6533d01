/*
 * Declares Windows-only async storage of EventLog entities. Add and existence checks return bool,
 * and unsent entries can be listed. One entry can be marked sent by its int id, and two bulk
 * operations return an int count.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer
{
    [SupportedOSPlatform("Windows")]
    public interface IEventViewerRepositoryManager
    {
        Task<IEnumerable<EventLog>> GetNotSentAsync();
        Task<bool> AddAsync(EventLog item);
        Task<bool> EventExistsAsync(EventLog item);
        Task<bool> UpdateSentAsync(int id);
        Task<int> RemoveAllSentAsync();
        Task<int> UpdateLastVerificationAsync();
    }
}
