/*
 * Builds XPath filter strings for the Windows event log. Query accumulates the text of one
 * condition through chained And and Or calls, and ParentesesQuery wraps that text in parentheses.
 * EventQuery holds a node name, a list of queries each paired with its operator, and other
 * EventQuery builders joined with or. Building produces *[node conditions] followed by the joins
 * and can add a TimeCreated range inside the brackets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Talsaria.Helpdesk.Agente.Application.EventViewer
{
    public class EventQuery
    {
        /// <summary>
        /// Emitted directly after *[ with no separator, so the first condition's operator sits
        /// between it and that condition: node System with And("Level=2") gives *[System and
        /// Level=2].
        /// </summary>
        private string _node;
        private List<Query> _queryList;
        /// <summary>
        /// _operationList[i] is the operator for _queryList[i]; And and Or always add to both
        /// lists, so they stay the same length.
        /// </summary>
        private List<string> _operationList;
        /// <summary>
        /// Builders appended after the closing bracket, each one prefixed by or.
        /// </summary>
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
        /// Trace: node System, And("Level=2"), Or("Level=3") and one join whose own output is
        /// *[App] give *[System and Level=2 or Level=3] or *[App].
        /// </summary>
        private string BuildFinalQuery(
            bool clearJoin = false,
            bool includeTimeStamp = false,
            DateTime? startDate = null,
            DateTime? endDate = null)
        {
            StringBuilder queryStatementBuilder = new StringBuilder();
            StringBuilder resultingQueryBuilder = new StringBuilder();

            for (int i = 0; i < _queryList.Count; i++)
            {
                // A null entry or one that builds to empty text is skipped together with its
                // operator, so no stray and or or is left behind.
                var query = _queryList[i]?.Build();

                if (!string.IsNullOrEmpty(query))
                {
                    queryStatementBuilder.Append(_operationList[i]);
                    queryStatementBuilder.Append(query);
                }
            }

            StringBuilder joinQueryStatementBuilder = new StringBuilder();

            resultingQueryBuilder.AppendFormat("*[{0}{1}", _node, queryStatementBuilder);

            for (int i = 0; i < _queryBuilderList.Count; i++)
            {
                // Each joined builder is built with its own joins but with no timestamp, so
                // nesting expands recursively, and a builder joined into itself would never
                // finish.
                joinQueryStatementBuilder.AppendFormat(" or {0}", _queryBuilderList[i].BuildQuery());
            }

            // The range goes inside this node's brackets, so it does not apply to joined builders;
            // both dates must have values, which BuildQueryWithTimestamp guarantees.
            if (includeTimeStamp)
            {
                resultingQueryBuilder.AppendFormat(" and {0}", GetTimeStamp(startDate.Value, endDate.Value));
            }

            resultingQueryBuilder.AppendFormat("]{0}", joinQueryStatementBuilder);

            // Clearing happens after building, so the joins appear in this result but in no later
            // one.
            if (clearJoin)
            {
                _queryBuilderList.Clear();
            }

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

        /// <summary>
        /// Both bounds are converted to UTC and written in round-trip "o" format, and both
        /// comparisons include the boundary.
        /// </summary>
        private string GetTimeStamp(DateTime startDate, DateTime endDate)
        {
            return $"System/TimeCreated/@SystemTime >= '{startDate.ToUniversalTime():o}'" +
                   $" and System/TimeCreated/@SystemTime <= '{endDate.ToUniversalTime():o}'";
        }
    }

    /// <summary>
    /// Build calls the overridden ToString, so EventQuery also receives the parentheses; empty text
    /// stays empty instead of becoming ().
    /// </summary>
    public class ParentesesQuery : Query
    {
        public ParentesesQuery(string statement) : base(statement)
        {
        }

        /// <summary>
        /// The Query is converted to its text through the implicit string operator, so a null Query
        /// becomes an empty statement.
        /// </summary>
        public ParentesesQuery(Query query) : base(query)
        {
        }

        public override string ToString()
        {
            var value = base.ToString();

            if (!string.IsNullOrEmpty(value))
            {
                return "(" + value + ")";
            }

            return value;
        }
    }

    public class Query
    {
        /// <summary>
        /// Mutable: And and Or append to this builder and return the same instance, so a Query
        /// shared between places carries every later change.
        /// </summary>
        private StringBuilder _currentStatement;

        public Query(string statement)
        {
            _currentStatement = new StringBuilder();
            _currentStatement.Append(statement);
        }

        public Query And(Query condition)
        {
            // The condition is formatted with ToString, so a ParentesesQuery argument arrives
            // already wrapped; a null condition adds only the operator.
            _currentStatement.AppendFormat(" and {0}", condition);
            return this;
        }

        public Query Or(Query condition)
        {
            _currentStatement.AppendFormat(" or {0}", condition);
            return this;
        }

        public string Build()
        {
            return this.ToString();
        }

        public override string ToString()
        {
            return _currentStatement.ToString();
        }

        public static implicit operator Query(string statement)
        {
           return new Query(statement);
        }

        /// <summary>
        /// Converting a null Query gives empty text rather than null.
        /// </summary>
        public static implicit operator string(Query statement)
        {
            return statement?.Build() ?? string.Empty;
        }
    }
}
