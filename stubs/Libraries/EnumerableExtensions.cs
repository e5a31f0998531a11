// Stand-in for the Unme.Common library (not served by any package registry here): only the Join
// extension that the program calls.
using System.Collections.Generic;

namespace Unme.Common
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The text of each item, joined by the separator.
        /// </summary>
        public static string Join<T>(this IEnumerable<T> items, string separator)
        {
            return string.Join(separator, items);
        }
    }
}
