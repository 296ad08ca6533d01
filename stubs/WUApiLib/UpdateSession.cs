// Plain stand-in of the Windows Update Agent: a session with the agent, handing out searchers.
namespace WUApiLib {

    public class UpdateSession {

        public IUpdateSearcher CreateUpdateSearcher() {
            return new UpdateSearcher();
        }
    }
}
