/*
 * Adds an item at index 0 of a list, shifting the existing items back by one.
 */
using System.Collections.Generic;

namespace Autodesk.C4R.Client.CollectionsWorkaround
{
    public static class ListExtensions
    {
        public static void AddFirst<T>(this IList<T> list, T item)
        {
            list.Insert(0, item);
        }
    }
}
