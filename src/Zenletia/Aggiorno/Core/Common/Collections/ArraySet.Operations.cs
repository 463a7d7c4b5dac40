using System;

namespace Zenletia.Aggiorno.Core.Common.Collections
{
    internal partial class ArraySet<T>
    {
        /// <summary>
        /// Adds x unless the set holds it already; the array doubles when it is full.
        /// </summary>
        public void Add(T x)
        {
            if (Contains(x))
                return;
            if (size == items.Length)
                Array.Resize(ref items, items.Length * 2);
            items[size++] = x;
        }

        public void Remove(T x)
        {
            int index = Array.IndexOf(items, x, 0, size);
            if (index < 0)
                return;
            Array.Copy(items, index + 1, items, index, size - index - 1);
            items[--size] = default(T);
        }

        public bool Contains(T x)
        {
            return Array.IndexOf(items, x, 0, size) >= 0;
        }
    }
}
