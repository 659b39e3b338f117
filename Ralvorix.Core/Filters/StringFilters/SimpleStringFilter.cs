/*
 * Matches strings that belong to a fixed set, with equality set by an optional comparer.
 */
using System.Collections.Generic;

namespace Ralvorix.Core.Filters.StringFilters
{
    public class SimpleStringFilter : IFilter<string>
    {
        private readonly Dictionary<string, string> filteredStrings;

        public SimpleStringFilter(IEnumerable<string> filteredStrings, IEqualityComparer<string> comparer = null)
        {
            // A null comparer gives the default case-sensitive ordinal comparison. Passing
            // StringComparer.OrdinalIgnoreCase makes matching case-insensitive.
            this.filteredStrings = new Dictionary<string, string>(comparer);

            foreach (var filteredString in filteredStrings)
            {
                // Assigning by index lets duplicate strings collapse instead of throwing. Only the
                // keys are used.
                this.filteredStrings[filteredString] = null;
            }
        }

        public bool IsMatch(string s)
        {
            // Null never matches and is kept away from ContainsKey.
            if (s == null) return false;

            return filteredStrings.ContainsKey(s);
        }
    }
}
