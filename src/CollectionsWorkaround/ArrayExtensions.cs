/*
 * Array helpers that build new arrays and leave their inputs unchanged, plus null tests that can
 * be called as extension methods on any object.
 */
using System;

namespace Autodesk.C4R.Client.CollectionsWorkaround
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// Copies x and then y into a new array, with y starting at index x.Length; for example,
        /// [1, 2] and [3] give [1, 2, 3].
        /// </summary>
        public static T[] Concat<T>(this T[] x, T[] y)
        {
            Extensions.Check.IsNotNull(y, nameof(y));

            var combinedArray = new T[x.Length + y.Length];
            x.CopyTo(combinedArray, 0);
            y.CopyTo(combinedArray, x.Length);
            return combinedArray;
        }

        /// <summary>
        /// Returns a new array with the first newLength items. Taking 3 from a 5-item array keeps
        /// indexes 0 to 2, and an equal length gives a full copy.
        /// </summary>
        public static T[] Truncate<T>(this T[] x, int newLength)
        {
            if (x.Length < newLength)
            {
                throw new ArgumentException($"Array length {x.Length} is less than desired truncation length {newLength}", nameof(newLength));
            }

            var newArray = new T[newLength];
            Array.Copy(x, newArray, newLength);
            return newArray;
        }
    }
    public static class Object
    {
        /// <summary>
        /// Works when the receiver is null, because an extension call passes it as an ordinary
        /// argument.
        /// </summary>
        public static bool IsNull(this object source)
        {
            return source == null;
        }

        public static bool IsNotNull(this object source)
        {
            return !IsNull(source);
        }
    }
}
