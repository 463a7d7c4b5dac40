/*
 * Enumerable bindings with a head/rest view, appending of another set and lookup by name.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
	public interface IBindingSet: IEnumerable<Binding>
	{
		bool IsEmpty{get;}
		Binding First {get;}
		IBindingSet Rest{get;}
		IBindingSet Append(IBindingSet bindings);
        SearchResult<Binding> Find(string name);
	}
}
