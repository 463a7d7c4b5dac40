/*
 * Array-backed set whose elements occupy items[0] through items[size - 1]; the constructor
 * preallocates 100 slots with none in use. ToString lists the used slots in order: three ints give
 * {1,2,3}, and an empty set gives {}. AddRange passes each array element to Add in turn.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Core.Common.Collections
{
    internal partial class ArraySet<T> : ISet<T>
    {
        ///<summary>
        ///Creates a new instance of the <see cref="ArraySet{T}"/>
        ///</summary>
        public ArraySet()
        {
            this.items = new T[100];
            this.size = 0;
        }
        public T[] items;
        public int size;

        public override string ToString()
        {
            string result = "{";
            for (int i = 0; i < size; i++)
            {
                if (i > 0)
                    result = result + ",";
                result = result + this.items[i].ToString();
            }
            result = result + "}";
            return result;
        }

        public void AddRange(T[] p)
        {
            foreach (T item in p)
            {
                this.Add(item);
            }
        }
    }
}
