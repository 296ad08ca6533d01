/*
 * Builds an XPath filter string for Windows event-log queries from a node condition, a chain of
 * and/or sub-queries and optional joined EventQuery instances. And and Or push an operator and a
 * query together, so index i of both lists always pairs up. Join collects other builders, whose
 * own built text is appended after the closing bracket with " or ". BuildQuery and
 * BuildQueryWithTimestamp both go through BuildFinalQuery; the timestamp variant also inserts a
 * TimeCreated range inside the brackets.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Talsaria.Helpdesk.Infraestrutura.EventViewer
{
    public class EventQuery
    {
        private string _node;
        private List<Query> _queryList;
        private List<string> _operationList;
        private List<EventQuery> _queryBuilderList;
        
        public EventQuery(string node)
        {
            _node = node;
            _queryList = new List<Query>();
            _operationList = new List<string>();
            _queryBuilderList = new List<EventQuery>();
        }

        public EventQuery And(Query query)
        {
            _operationList.Add(" and ");
            _queryList.Add(query);
            return this;
        }

        public EventQuery Or(Query query)
        {
            _operationList.Add(" or ");
            _queryList.Add(query);
            return this;
        }

        public EventQuery Join(EventQuery queryBuilder)
        {
            _queryBuilderList.Add(queryBuilder);
            return this;
        }

        public EventQuery ClearJoins()
        {
            _queryBuilderList.Clear();
            return this;
        }

        /// <summary>
        /// Builds "*[" + node, then each non-empty sub-query with its operator, then the optional
        /// time range, then "]", then " or " plus each join's BuildQuery. Example: node
        /// "System/Level=1", an And whose query builds "EventID=7", and a join on node
        /// "System/Level=2" give "*[System/Level=1 and EventID=7] or *[System/Level=2]". Joined
        /// builders are built without the time range, so only the outer bracket is limited by time.
        /// </summary>
        private string BuildFinalQuery(bool clearJoin = false,bool includeTimeStamp = false, DateTime? startDate=null, DateTime? endDate=null)
        {
            StringBuilder queryStatementBuilder = new StringBuilder();
            StringBuilder resultingQueryBuilder = new StringBuilder();

            for (int i = 0; i < _queryList.Count; i++)
            {
                var queryStatement = _queryList[i]?.Build();
                // A null query or an empty build is dropped together with its operator, so the
                // output never ends up with a dangling " and ".
                if (!string.IsNullOrEmpty(queryStatement))
                {
                    queryStatementBuilder.Append(_operationList[i]);
                    queryStatementBuilder.Append(queryStatement);
                }
            }

           var joinQueryStatementBuilder = new StringBuilder();

            resultingQueryBuilder.AppendFormat("*[{0}{1}", _node, queryStatementBuilder);

            for (int i = 0; i < _queryBuilderList.Count; i++)
            {
                joinQueryStatementBuilder.AppendFormat(" or {0}", _queryBuilderList[i].BuildQuery());
            }

            // startDate and endDate are cast from nullable here, so this branch depends on the
            // caller passing both, as BuildQueryWithTimestamp does.
            if (includeTimeStamp)
            {
                resultingQueryBuilder.AppendFormat(" and {0}", GetTimeStamp((DateTime)startDate, (DateTime)endDate));
            }
            resultingQueryBuilder.AppendFormat("]{0}", joinQueryStatementBuilder);

            // Clearing after the build lets a caller reuse this builder without the joins piling
            // up on the next call.
            if (clearJoin)
                _queryBuilderList.Clear();

         
            return resultingQueryBuilder.ToString();
        }
        public string BuildQuery(bool clearJoin = false)
        {
            return BuildFinalQuery(clearJoin);

        }
        public string BuildQueryWithTimestamp(DateTime startDate, DateTime endDate, bool clearJoin = false)
        {
            return BuildFinalQuery(clearJoin, true, startDate, endDate);

        }

        private string GetTimeStamp(DateTime startDate, DateTime endDate)
        {
            // Both bounds are converted to UTC and written in the round-trip "o" format; each end
            // of the range is inclusive.
            return string.Format("System/TimeCreated/@SystemTime >= '{0:o}'", startDate.ToUniversalTime())
                + string.Format(" and System/TimeCreated/@SystemTime <= '{0:o}'", endDate.ToUniversalTime());
        }
    }
}
