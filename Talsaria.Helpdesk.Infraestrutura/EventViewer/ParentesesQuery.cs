/*
 * Query variant whose ToString wraps the base text in parentheses, so "A or B" becomes "(A or B)";
 * a null or empty base text is returned unchanged.
 */
namespace Talsaria.Helpdesk.Infraestrutura.EventViewer
{
    public class ParentesesQuery : Query
    {
        public ParentesesQuery(string statement) : base(statement)
        {
        }

        public ParentesesQuery(Query query) : base((string)query)
        {
        }

        public override string ToString()
        {
            var query = base.ToString();
            if(!string.IsNullOrEmpty(query))
            {
                return $"({query})";
            }

            return query;
        }
    }
}
