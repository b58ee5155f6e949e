/*
 * Wraps any sequence in a GenericListDataReader by passing it to the reader's constructor.
 */
using System.Collections.Generic;

namespace RENBERIO.LannoZo.Core
{
    public static class GenericListDataReaderExtensions
    {
        public static GenericListDataReader<T> GetDataReader<T>(this IEnumerable<T> list)
        {
            return new GenericListDataReader<T>(list);
        }
    }
}
