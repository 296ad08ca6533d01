// Plain stand-in of the Windows Update Agent: reads search criteria of the form
// "Field=Value AND Field='Value' ..." and matches updates against them.
namespace WUApiLib {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;

    internal static class SearchCriteria {
        // WU_E_INVALID_CRITERIA, what the agent answers to a criteria it cannot read.
        private const int InvalidCriteria = unchecked((int)0x80240032);

        /// <summary>
        /// Splits the criteria into its terms, field to value, quotes taken off the values.
        /// </summary>
        public static IDictionary<string, string> Parse(string criteria) {
            var terms = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach(var term in Regex.Split(criteria ?? string.Empty, @"\s+AND\s+", RegexOptions.IgnoreCase)) {
                int equals = term.IndexOf('=');
                if(equals <= 0) {
                    throw new COMException(string.Format("Invalid criteria: {0}", criteria), InvalidCriteria);
                }

                terms[term.Substring(0, equals).Trim()] = term.Substring(equals + 1).Trim().Trim('\'');
            }

            return terms;
        }

        /// <summary>
        /// An update matches when it has every field of the criteria with the same value.
        /// </summary>
        public static bool Matches(IDictionary<string, string> terms, IDictionary<string, string> update) {
            return terms.All(term => update.TryGetValue(term.Key, out var value)
                && string.Equals(value, term.Value, StringComparison.OrdinalIgnoreCase));
        }
    }
}
