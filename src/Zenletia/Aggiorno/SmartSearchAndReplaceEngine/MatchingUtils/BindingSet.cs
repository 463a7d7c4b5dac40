/*
 * Singly linked list of bindings in which each BindingSet holds one Binding plus a rest list
 * ending at NullBindingSet, so a BindingSet itself is never empty. Callers prepend a binding by
 * passing an existing set as rest. Enumeration walks from First to the end, and Find looks
 * bindings up by name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Text;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
	public class BindingSet : IBindingSet
	{
		private IBindingSet rest;

		private readonly Binding first;

		public BindingSet(string name, object value, IBindingSet rest)
		{
			first = new Binding(name, value);
			this.rest = rest;
		}

		private BindingSet(Binding first, IBindingSet rest)
		{
			this.first = first;
			this.rest = rest;
		}

		public Binding First
		{
			get
			{
				return first;
			}
		}

		public IBindingSet Rest
		{
			get
			{
				return rest;
			}
		}

		/// <summary>
		/// Copies this list and then the argument onto a new chain in reverse order, then reverses
		/// only those new cells. For example, (a,b) appended with (c) builds c,b,a and turns it
		/// into (a,b,c), leaving both inputs unchanged.
		/// </summary>
		public IBindingSet Append(IBindingSet bindings)
		{
			if (bindings.IsEmpty)
			{
				return this;
			}
			IBindingSet result = NullBindingSet.Instance;
			foreach (Binding b in this)
			{
				result = new BindingSet(b, result);
			}
			foreach (Binding b in bindings)
			{
				result = new BindingSet(b, result);
			}
			// The cast holds because this set adds at least one cell, so result is never
			// NullBindingSet here.
			return ((BindingSet) result).DestructiveReverse();
		}

		/// <summary>
		/// Relinks each cell's rest in place, so it may only run on cells that Append has just
		/// created.
		/// </summary>
		private IBindingSet DestructiveReverse()
		{
			IBindingSet x = this;
			IBindingSet reversed = NullBindingSet.Instance;
			while (!x.IsEmpty)
			{
				IBindingSet t = x.Rest;
				((BindingSet) x).rest = reversed;
				//destructive part
				reversed = x;
				x = t;
			}
			return reversed;
		}

		public bool IsEmpty
		{
			get { return false; }
		}

		public IEnumerator<Binding> GetEnumerator()
		{
			IBindingSet tmp = this;
			while (!tmp.IsEmpty)
			{
				yield return tmp.First;
				tmp = tmp.Rest;
			}
		}

		public override string ToString()
		{
			// Only the names are printed, giving for example "(x,y)".
			var sb = new StringBuilder("(");
			bool first = true;
			foreach (Binding b in this)
			{
				if (first)
				{
					first = false;
				}
				else
				{
					sb.Append(",");
				}
				sb.AppendFormat("{0}", b.Name);
			}
			sb.Append(")");
			return sb.ToString();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public SearchResult<Binding> Find(string name)
		{
			// The name comparison is exact and case-sensitive, so "$X" does not find "$x".
			return this.FindFirst((binding) => binding.Name == name);
		}
	}
}
