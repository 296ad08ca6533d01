// Plain stand-in of the Windows Update Agent: searches the updates listed in wuapi.ini.
namespace WUApiLib {
    using System.Linq;

    public class UpdateSearcher : IUpdateSearcher {

        /// <summary>
        /// The stand-in only knows what its file holds, so online and offline searches see the
        /// same updates.
        /// </summary>
        public bool Online { get; set; }

        /// <summary>
        /// Returns the updates whose fields match every term of the criteria
        /// ("Field=Value AND ...").
        /// </summary>
        public ISearchResult Search(string criteria) {
            var terms = SearchCriteria.Parse(criteria);
            var updates = UpdateAgentFile.Load().Updates
                .Where(update => SearchCriteria.Matches(terms, update))
                .ToList();
            return new SearchResult(new UpdateCollection(updates));
        }
    }
}
