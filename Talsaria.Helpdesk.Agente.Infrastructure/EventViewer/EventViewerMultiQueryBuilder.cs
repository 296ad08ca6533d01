using Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer;
using System.Diagnostics.Tracing;
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.EventViewer;

namespace Talsaria.Helpdesk.Agente.Infrastructure.EventViewer
{
    [SupportedOSPlatform("Windows")]
    public class EventViewerMultiQueryBuilder : IEventViewerMultiQueryBuilder
    {
        private readonly Dictionary<EventLevel, EventQuery> _queriesByLevelDictionary;

        public EventViewerMultiQueryBuilder()
        {
            _queriesByLevelDictionary = [];
        }

        public EventQuery this[EventLevel level]
        {
            get
            {
                // A level is created on first read, so reading the indexer also adds that level to
                // GetLevels and BuildQuery.
                if (!_queriesByLevelDictionary.ContainsKey(level))
                    _queriesByLevelDictionary[level] = CreateLevelQuery(level);

                return _queriesByLevelDictionary[level];
            }
        }

        /// <summary>
        /// Returns a collection of all the event levels defined in the joined queries
        /// </summary>
        public IEnumerable<EventLevel> GetLevels() => [.. _queriesByLevelDictionary.Keys];

        /// <summary>
        /// Remove all defined events from the query
        /// </summary>
        public void ClearQuery() => _queriesByLevelDictionary.Clear();

        /// <summary>
        /// Creates a query with predefined spesific event Levels
        /// </summary>
        /// <returns> <see cref="IEventViewerMultiQueryBuilder"/> </returns>
        public IEventViewerMultiQueryBuilder CreateDefaultQuery()
        {
            EventLevel[] defaultEventLevel = [EventLevel.Critical];
            // Any levels added before are dropped so the default query holds only the listed
            // levels.
            this.ClearQuery();

            for (int i = 0; i < defaultEventLevel.Length; i++)
            {
                _queriesByLevelDictionary[defaultEventLevel[i]] = CreateLevelQuery(defaultEventLevel[i]);
            }

            return this;
        }

        /// <summary>
        /// Builds the query string
        /// </summary>
        /// <param name="clearJoin"> true | false </param>
        /// <returns> WHERE "(System/Level=2) or (System/Level=1)" </returns>
        public string BuildQuery(bool clearJoin = false)
        {
            // The first query becomes the anchor and every later one is joined onto it, so the
            // stored first query is changed in place.
            EventQuery? queryJoin = null;

            foreach (var levelKey in _queriesByLevelDictionary.Keys)
            {
                if (queryJoin is null)
                {
                    queryJoin = _queriesByLevelDictionary[levelKey];
                    continue;
                }

                queryJoin.Join(_queriesByLevelDictionary[levelKey]);
            }

            // With no levels defined the result is an empty string rather than a query.
            return queryJoin?.BuildQuery(clearJoin) ?? string.Empty;
        }

        /// <summary>
        /// The level is written as its integer value, for example Critical becomes System/Level=1.
        /// </summary>
        private EventQuery CreateLevelQuery(EventLevel level) => new($"System/Level={(int)level}");
    }
}
