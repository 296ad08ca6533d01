// Plain stand-in of the Windows Update Agent: the result of a search.
namespace WUApiLib {

    internal class SearchResult : ISearchResult {

        public SearchResult(UpdateCollection updates) {
            Updates = updates;
        }

        public UpdateCollection Updates { get; }
    }
}
