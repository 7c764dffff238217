/*
 * Runs an async selector on every element and awaits all the tasks together, returning the results
 * in source order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Konektor.Extension
{
    public static class EnumerableExtension
    {
        public static async Task<IEnumerable<TResult>> SelectAsync<TSource, TResult>(this IEnumerable<TSource> source, System.Func<TSource, Task<TResult>> selector)
        {
            return await Task.WhenAll(source.Select(selector));
        }
    }
}
