using System;
using System.Collections.Generic;
using System.Linq;

namespace TORSATRA.Utils
{
    public static class Extensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }

        /// <summary>The index of the first item that matches, or -1.</summary>
        public static int IndexOf<T>(this IList<T> source, Func<T, bool> predicate)
        {
            for (int i = 0; i < source.Count; i++)
            {
                if (predicate(source[i]))
                    return i;
            }
            return -1;
        }

        /// <summary>Orders the items by the value of the named property.</summary>
        public static IEnumerable<T> Sort<T>(this IEnumerable<T> source, string propertyName)
        {
            var property = typeof(T).GetProperty(propertyName);
            return source.OrderBy(item => property.GetValue(item, null));
        }
    }
}
