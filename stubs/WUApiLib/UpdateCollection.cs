// Plain stand-in of the Windows Update Agent: a list of updates, each held as its fields.
namespace WUApiLib {
    using System.Collections.Generic;

    public class UpdateCollection {
        private readonly IList<IDictionary<string, string>> updates;

        internal UpdateCollection(IList<IDictionary<string, string>> updates) {
            this.updates = updates;
        }

        public int Count {
            get { return updates.Count; }
        }
    }
}
