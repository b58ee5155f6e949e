/*
 * Adds an item through the list's own Add and returns the same list.
 */
using System.Collections.Generic;
using System.Collections;

namespace RENBERIO.LannoZo.Core.Extensions.ListExtensions
{
    public static class ListExtensions
    {
        public static IList Add(this IList list, object item)
        {
            list.Add(item);
            return list;
        }
    }
}
