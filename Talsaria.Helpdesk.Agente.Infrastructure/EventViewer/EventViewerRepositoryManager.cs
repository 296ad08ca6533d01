/*
 * Serves as the store for collected Event Viewer entries on top of the event log and configuration
 * services. It caps the number of stored rows, checks for duplicates by RecordId, lists and marks
 * unsent entries, purges sent ones and records when the last check ran.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Infrastructure.EventViewer
{
    public class EventViewerRepositoryManager : IEventViewerRepositoryManager
    {
        private const int MAXIMUM_ROWS = 200;

        private readonly IEventLogService _eventLogService;
        private readonly IConfiguracaoService _configuracaoService;

        public EventViewerRepositoryManager(IEventLogService eventLogService, IConfiguracaoService configuracaoService)
        {
            ArgumentNullException.ThrowIfNull(eventLogService, nameof(eventLogService));
            ArgumentNullException.ThrowIfNull(configuracaoService, nameof(configuracaoService));

            _configuracaoService = configuracaoService;
            _eventLogService = eventLogService;
        }

        public async Task<bool> AddAsync(EventLog item)
        {
            // When the count is 200 or more, RemoveOldestAsync is called once before the insert;
            // for example, at a count of 200 the oldest entry is removed first and the new entry
            // is added after it.
            if (await _eventLogService.CountAsync() >= MAXIMUM_ROWS)
            {
                await _eventLogService.RemoveOldestAsync();
            }

            // Success means the service reported more than zero affected rows; UpdateSentAsync
            // uses the same test.
            return await _eventLogService.AddAsync(item) > 0;
        }

        public async Task<bool> EventExistsAsync(EventLog item)
        {
            // Only RecordId is compared; the other fields of item are ignored.
            return await _eventLogService.EventExistsAsync(x => x.RecordId == item.RecordId);
        }

        public async Task<IEnumerable<EventLog>> GetNotSentAsync()
        {
            return await _eventLogService.GetNotSentAsync();
        }

        public async Task<int> RemoveAllSentAsync()
        {
            return await _eventLogService.RemoveSentAsync();
        }

        public async Task<int> UpdateLastVerificationAsync()
        {
            // DateTime.Now records local time, not UTC.
            return await _configuracaoService.UpdateLastEventVerificationAsync(DateTime.Now);
        }

        public async Task<bool> UpdateSentAsync(int id)
        {
            return await _eventLogService.UpdateIsSentAsync(id) > 0;
        }
    }
}
