// Plain stand-in of the Bunifu control suite: its licence check. No licence can be checked here,
// so it always refuses.
namespace Bunifu.Framework {
    using System.ComponentModel;

    public static class License {

        /// <summary>
        /// Checks the licence of the control suite for the given user and key. There is no licence
        /// server here: every call is refused.
        /// </summary>
        public static void Authenticate(string email, string key) {
            throw new LicenseException(typeof(License), null,
                "No Bunifu licence can be checked here: the control suite is a plain stand-in.");
        }
    }
}
