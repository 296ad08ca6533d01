/*
 * Holds one EventQuery per EventLevel, each rooted at a "System/Level=n" condition, and merges
 * them into a single XPath filter. The indexer creates a level's query on first access, so reading
 * a level also registers it. CreateDefaultQuery resets the set so that it holds only the Critical
 * level. BuildQuery joins every other level's query onto the first one enumerated and then builds
 * that query.
 */
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Linq;

namespace Talsaria.Helpdesk.Infraestrutura.EventViewer
{
    public class EventViewerMultiQueryBuilder : IEventViewerMultiQueryBuilder
    {
        private readonly Dictionary<EventLevel, EventQuery> _queriesByLevelDictionary;

        public EventQuery this[EventLevel level]
        {
            get
            {
                if (!_queriesByLevelDictionary.ContainsKey(level))
                {
                    _queriesByLevelDictionary[level] = CreateLevelQuery(level);
                }

                return _queriesByLevelDictionary[level];
            }
        }

        public IEnumerable<EventLevel> GetLevels()
        {
            return _queriesByLevelDictionary.Keys.ToList();
        }

        public EventViewerMultiQueryBuilder()
        {
            _queriesByLevelDictionary = new Dictionary<EventLevel, EventQuery>();
        }

        public void ClearQuery()
        {
            _queriesByLevelDictionary?.Clear();
        }

        public IEventViewerMultiQueryBuilder CreateDefaultQuery()
        {
            var levels = new[]
            {
                EventLevel.Critical
            };

            ClearQuery();
            for (int i = 0; i < levels.Length; i++)
            {
                _queriesByLevelDictionary[levels[i]] = CreateLevelQuery(levels[i]);
            }

            return this;
        }

        private EventQuery CreateLevelQuery(EventLevel level)
        {
            // The enum's numeric value is written as is; for example, EventLevel.Critical (1)
            // gives "System/Level=1".
            return new EventQuery(string.Format("System/Level={0}", (int)level));
        }

        public string BuildQuery(bool clearJoin = false)
        {
            EventQuery queryRoot = null;

            foreach (var level in _queriesByLevelDictionary.Keys)
            {
                if (queryRoot == null)
                {
                    queryRoot = _queriesByLevelDictionary[level];
                }
                else
                {
                    // Join is applied to the stored root query itself; passing clearJoin as true
                    // removes those joins after the build.
                    queryRoot.Join(_queriesByLevelDictionary[level]);
                }
            }

            // With no levels registered, the result is an empty string rather than null.
            return queryRoot?.BuildQuery(clearJoin) ?? string.Empty;
        }
    }
}
