/*
 * Reports Windows Update status to a console caller through the WUApiLib COM interfaces. Main
 * first makes sure at least one argument is recognised, then reads once whether the automatic
 * update service is enabled. It then handles the arguments in order, writing an "Enabled: 1|0" or
 * "Updates: n" line to standard output for each one. It returns -1000 when no argument is
 * recognised and 0 otherwise, even if some arguments were rejected.
 */
using System;
using System.Linq;
using WUApiLib;

namespace Talsaria.Helpdesk.WindowsUpdateVerifier {
    public class Program {
        private const int PARAM_FAILURE = -1000;
        private const int SUCCESS_EXIT_CODE = 0;

        private const string PARAM_CHECK_ENABLE = "--check-enabled";
        private const string PARAM_CHECK_UPDATES = "--check-updates";
        /// <summary>
        /// IsParametersValid matches arguments against this array with ordinal equality, so any new
        /// flag must be added both here and to the switch in Main.
        /// </summary>
        private static string[] validParams = new[] { PARAM_CHECK_ENABLE, PARAM_CHECK_UPDATES };

        public static int Main(string[] args) {
            IsParametersValid(args);
            // Fails only when no argument matches; "--check-updates --foo" passes, and "--foo"
            // then reaches the default case below.
            if(!IsParametersValid(args)) {
                return PARAM_FAILURE;
            }

            var client = new AutomaticUpdates();

            // Read once and reused for every --check-enabled argument; a repeated flag prints a
            // repeated line.
            bool isEnabled = client.ServiceEnabled;

            foreach(var arg in args) {
                switch(arg) {
                    case PARAM_CHECK_ENABLE:
                        Console.WriteLine("Enabled: {0}", isEnabled ? 1 : 0);
                        break;

                    case PARAM_CHECK_UPDATES:
                        int numberOfUpdates = 0;
                        // When the service is disabled the search is skipped and 0 is printed, so
                        // 0 can mean either a disabled service or no pending updates.
                        if(client.ServiceEnabled) {
                            numberOfUpdates = CheckForUpdates().Updates.Count;
                        }

                        Console.WriteLine("Updates: {0}", numberOfUpdates);
                        break;

                    default:
                        Console.Error.WriteLine("Invalid parameter: {0}.", arg);
                        break;
                }
            }

            return SUCCESS_EXIT_CODE;
        }

        /// <summary>
        /// Check for parameter validity.
        /// </summary>
        /// <param name="args">Program arguments.</param>
        /// <returns>If at least one parameter is valid.</returns>
        private static bool IsParametersValid(string[] args) {
            // Stops at the first recognised argument and returns false for an empty array.
            foreach(var param in args) {
                if(validParams.Any(x => x.Equals(param))) {
                    return true;
                }
            }

            return false;
        }

        private static ISearchResult CheckForUpdates() {
            var updateSession = new UpdateSession();            
            var updateSearcher = updateSession.CreateUpdateSearcher();
            // With Online set to false, the search uses locally cached update data instead of
            // contacting the update service.
            updateSearcher.Online = false;
            // Matches software updates that are neither installed nor present; Main uses only the
            // count of the result.
            return updateSearcher.Search("IsInstalled=0 AND IsPresent=0 AND Type='Software'");
        }
    }
}
