/*
 * Minimal generic set contract: add, remove, membership test and bulk add from an array.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Core.Common.Collections
{
    public interface ISet<T>
    {

        void Add(T x);

        void Remove(T x);

        bool Contains(T x);

        void AddRange(T[] p);

    }
}
