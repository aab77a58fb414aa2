// Stand-in for the maker's helper library (Autodesk.Extensions), which can't be had here.
using System;
using System.Collections.Generic;

namespace Autodesk.Extensions
{
    /// <summary>Argument checks; each throws when it fails.</summary>
    public static class Check
    {
        public static void IsNotNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        public static void IsPositive(int value, string name)
        {
            if (value <= 0)
            {
                throw new ArgumentOutOfRangeException(name, value, "The value must be positive.");
            }
        }

        public static void IsTrue(bool condition, string message)
        {
            if (!condition)
            {
                throw new ArgumentException(message);
            }
        }

        public static void IsFalse(bool condition, string message)
        {
            IsTrue(!condition, message);
        }
    }

    /// <summary>A value that may be absent; a null converts to no value.</summary>
    public readonly struct Maybe<T>
    {
        private readonly T value;

        public Maybe(T value)
        {
            this.value = value;
            HasValue = value != null;
        }

        public bool HasValue { get; }

        public T Value => HasValue ? value : throw new InvalidOperationException("The value is absent.");

        public static implicit operator Maybe<T>(T value)
        {
            return new Maybe<T>(value);
        }
    }

    /// <summary>A uniform resource name.</summary>
    public sealed class Urn
    {
        private readonly string text;

        private Urn(string text)
        {
            this.text = text;
        }

        public static Urn FromString(string text)
        {
            Check.IsNotNull(text, nameof(text));
            return new Urn(text);
        }

        public override string ToString()
        {
            return text;
        }
    }

    public static class EnumerableExtensions
    {
        /// <summary>A sequence holding the one item.</summary>
        public static IEnumerable<T> AsEnumerable<T>(this T item)
        {
            return new[] { item };
        }
    }
}
