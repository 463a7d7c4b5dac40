/*
 * Unordered set built on a non-generic Hashtable, storing each member as a key with a null value.
 * Add ignores duplicates and Remove throws on absent values. A running sum of member hash codes is
 * kept in step with both. Enumeration walks the table's keys and casts each back to T.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Core.Common.Collections
{
    public class HashSet<T> : ISet<T>
    {
        private Hashtable table;
        /// <summary>
        /// Sum of GetHashCode over all current members. Additions and subtractions wrap on overflow
        /// in the default unchecked context, so removing a member undoes its addition exactly.
        /// </summary>
        int hashCode;
        public HashSet()
        {
            table = new Hashtable();
        }

        /// <summary>
        /// Creates a set initialized with a single value.
        /// </summary>
        /// <param name="v"></param>
        public HashSet(T v)
            : this()
        {
            this.Add(v);
        }

        public HashSet(HashSet<T> s)
            : this()
        {
            // Copies the source member by member through Add, so the new set gets its own table.
            IEnumerator<T> tors = s.GetEnumerator();
            while (tors.MoveNext())
            {
                this.Add(tors.Current);
            }
        }


        public int Count
        {
            get { return this.table.Count; }
        }

        /// <summary>
        /// Adds a value to our set.
        /// </summary>
        /// <param name="v"></param>
        public void Add(T v)
        {
            // Hashtable rejects null keys, so a null v throws ArgumentNullException here.
            if (!table.Contains(v))
            {
                table.Add(v, null);
                hashCode += v.GetHashCode();
            }
        }

        public void Remove(T v)
        {
            // Removing a value that is not in the set throws NotSupportedException rather than
            // doing nothing.
            if (this.table.Contains(v))
            {
                this.table.Remove(v);
                this.hashCode -= v.GetHashCode();
            }
            else
                throw new NotSupportedException();
        }

        public bool Contains(T v)
        {
            return table.Contains(v);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new HashSetEnumerator<T>(this.table);
        }


        /// <summary>
        /// A quick adder to make initialization of an array into a set.
        /// </summary>
        /// <param name="p"></param>
        public void AddRange(T[] p)
        {
            // A null array throws NullReferenceException, and duplicates within p are added once.
            foreach (T i in p)
            {
                this.Add(i);
            }
        }


        /// <summary>
        /// Wraps the table's Keys enumerator, so the order follows the Hashtable's buckets, not
        /// insertion order.
        /// </summary>
        private class HashSetEnumerator<Z> : IEnumerator<Z>
        {
            readonly IEnumerator enm;

            public HashSetEnumerator(IDictionary table)
            {
                this.enm = table.Keys.GetEnumerator();
            }

            #region IEnumerator Members

            #region IEnumerator<Z> Members

            public virtual Z Current
            {
                get
                {
                    return (Z)this.enm.Current;
                }
            }

            #endregion

            public bool MoveNext()
            {
                return this.enm.MoveNext();
            }

            public void Reset()
            {
                this.enm.Reset();
            }

            #endregion

            #region IEnumerator Members

            object IEnumerator.Current
            {
                get { return enm.Current; }
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                // Dispose only resets the underlying key enumerator.
                this.enm.Reset();
            }

            #endregion
        }


    }
}
