using System.Collections.Generic;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Domain.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Two null collections are equal, one null is not; otherwise both must hold the same
        /// items by their own Equals, in any order.
        /// </summary>
        public static bool CompareEnumerableTypes<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            if (ReferenceEquals(first, second))
                return true;

            if (first is null || second is null)
                return false;

            var remaining = second.ToList();

            foreach (var item in first)
            {
                if (!remaining.Remove(item))
                    return false;
            }

            return remaining.Count == 0;
        }
    }
}
