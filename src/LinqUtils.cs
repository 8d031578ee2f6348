/*
 * Static wrappers that forward Cast, Select and ToArray to Enumerable, so they can be called as
 * plain static methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LinqHack
{
    static class LinqUtils
    {
        /// <summary>
        /// As with Enumerable.Cast, evaluation is deferred, and a non-T element throws only during
        /// enumeration.
        /// </summary>
        public static IEnumerable<T> Cast<T>(IEnumerable source)
        {
            return Enumerable.Cast<T>(source);
        }

        public static IEnumerable<TResult> Select<TSource, TResult>(IEnumerable<TSource> source, Func<TSource, TResult> selector)
        {
            return Enumerable.Select(source, selector);
        }

        public static T[] ToArray<T>(IEnumerable<T> source)
        {
            return Enumerable.ToArray(source);
        }
    }
}
