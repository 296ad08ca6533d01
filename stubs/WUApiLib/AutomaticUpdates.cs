// Plain stand-in of the Windows Update Agent: the Automatic Updates service, its setting read
// from wuapi.ini beside this assembly.
namespace WUApiLib {

    public class AutomaticUpdates {

        /// <summary>
        /// Whether the Automatic Updates service is on (ServiceEnabled in wuapi.ini).
        /// </summary>
        public bool ServiceEnabled {
            get { return UpdateAgentFile.Load().ServiceEnabled; }
        }
    }
}
