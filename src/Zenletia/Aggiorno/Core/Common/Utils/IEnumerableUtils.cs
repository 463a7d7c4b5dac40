/*
 * Sequence helpers that each walk an IEnumerable with one foreach. FindFirst and
 * FindFirstElementOfSubtype wrap a hit in a SearchResult, so a found default value can be told
 * apart from no match. FindAll delegates to FindAllFrom with start 0, and FindSequencePosition
 * delegates to FindOneSequencePositionFrom. Map, FindAllFrom and FindSequencePositions yield their
 * results, so they only run when their result is enumerated.
 */
using System;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
    /// <summary>
    /// Searches and maps over sequences, by predicate.
    /// </summary>
    public static class IEnumerableUtils
    {
        /// <summary>
        /// Returns at the first match, so the predicate is not called on later elements; an empty
        /// sequence gives a result whose Found is false.
        /// </summary>
        public static SearchResult<T> FindFirst<T>(this IEnumerable<T> sequence, Predicate<T> predicate)
        {
            foreach (T element in sequence)
                if (predicate(element))
                    return new SearchResult<T>(element);
            return new SearchResult<T>();
        }

        /// <summary>
        /// The is test is false for null, so a null element is never returned as a match.
        /// </summary>
        public static SearchResult<S> FindFirstElementOfSubtype<T, S>(this IEnumerable<T> sequence) where S : T
        {
            foreach (T element in sequence)
                if (element is S)
                    return new SearchResult<S>((S)element);
            return new SearchResult<S>();
        }

        /// <summary>
        /// The map delegate runs once per element on each enumeration of the result, not when Map
        /// is called.
        /// </summary>
        public static IEnumerable<R> Map<R, T>(this IEnumerable<T> sequence, MapDelegate<R, T> map)
        {
            foreach (T element in sequence)
                yield return map(element);
        }

        public static IEnumerable<T> FindAll<T>(IEnumerable<T> sequence, Predicate<T> predicate)
        {
            return FindAllFrom(0, sequence, predicate);
        }

        /// <summary>
        /// The elements that match, from position start on.
        /// </summary>
        public static IEnumerable<T> FindAllFrom<T>(int start, IEnumerable<T> sequence, Predicate<T> predicate)
        {
            int position = 0;
            foreach (T element in sequence)
            {
                // Every element advances position, so start is an index into the whole sequence:
                // with start 2 over a, b, c, only c is tested. The && keeps the predicate from
                // being called on elements before start.
                if (position++ >= start && predicate(element))
                    yield return element;
            }
        }

        public static int Count<T>(IEnumerable<T> sequence)
        {
            int count = 0;
            foreach (T element in sequence)
                count++;
            return count;
        }

        /// <summary>
        /// The position of the first element that matches, or -1.
        /// </summary>
        public static int FindSequencePosition<T>(this IEnumerable<T> sequence, Predicate<T> predicate)
        {
            return FindOneSequencePositionFrom(0, sequence, predicate);
        }

        /// <summary>
        /// The positions of all the elements that match, in order.
        /// </summary>
        public static IEnumerable<int> FindSequencePositions<T>(this IEnumerable<T> sequence, Predicate<T> predicate)
        {
            int position = 0;
            foreach (T element in sequence)
            {
                if (predicate(element))
                    yield return position;
                position++;
            }
        }

        /// <summary>
        /// The position of the first element from position start on that matches, or -1.
        /// </summary>
        public static int FindOneSequencePositionFrom<T>(int start, IEnumerable<T> sequence, Predicate<T> predicate)
        {
            int position = 0;
            foreach (T element in sequence)
            {
                // With start 1 and a predicate matching x over x, y, x, this returns 2, the index
                // in the whole sequence; a start past the end gives -1.
                if (position >= start && predicate(element))
                    return position;
                position++;
            }
            return -1;
        }
    }
}
