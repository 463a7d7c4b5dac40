/*
 * Represents the empty binding set as one shared instance. It always reports empty, enumerates
 * nothing, and returns the other set unchanged when appended to.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
    /// <summary>
    /// This class represents a NullBindingSet Object
    /// <br>It's strongly recommended use the Instance property to obtain a valid NullBindingSet</br>
    /// </summary>
    public class NullBindingSet : IBindingSet
    {
        public static IBindingSet Instance = new NullBindingSet();

        private NullBindingSet()
        {
        }

        public bool IsEmpty
        {
            get { return true; }
        }

        public Binding First
        {
            // First and Rest both throw, so code that walks a binding set must check IsEmpty
            // before reading them.
            get { throw new InvalidOperationException("First not valid for NullBindingSet"); }
        }

        public IBindingSet Rest
        {
            get { throw new InvalidOperationException("Rest not valid for NullBindingSet"); }
        }

        public IBindingSet Append(IBindingSet bindings)
        {
            // Appending to the empty set yields the argument itself, so
            // NullBindingSet.Instance.Append(b) is b and chains of appends starting here add no
            // wrapping.
            return bindings;
        }

        public SearchResult<Binding> Find(string name)
        {
            return new SearchResult<Binding>();
        }

        public IEnumerator<Binding> GetEnumerator()
        {
            yield break;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
