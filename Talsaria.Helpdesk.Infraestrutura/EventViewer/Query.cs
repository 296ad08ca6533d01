/*
 * Builds a text filter statement by appending conditions to one buffer, joined with and/or;
 * strings convert implicitly both ways, so conditions can be passed as literals.
 */
namespace Talsaria.Helpdesk.Infraestrutura.EventViewer
{
    public class Query
    {
        private System.Text.StringBuilder _currentStatement;
        public Query(string statement)
        {
            this._currentStatement = new System.Text.StringBuilder();
            this._currentStatement.Append(statement);
        }
        public Query And(Query condition)
        {
            // Mutates and returns this same instance, so chained calls accumulate; no parentheses
            // are added around the condition.
            this._currentStatement.AppendFormat(" and {0}", condition);
            return this;
        }
        public Query Or(Query condition)
        {
            this._currentStatement.AppendFormat(" or {0}", condition);
            return this;
        }
        public string Build()
        {
            return this.ToString();
        }
        public override string ToString()
        {
            return this._currentStatement.ToString();
        }
        public static implicit operator Query(string statement)
        {
            return new Query(statement);
        }
        public static implicit operator string(Query statement)
        {
            // A null Query converts to an empty string instead of null.
            return statement?.Build() ?? string.Empty;
        }
    }
}
