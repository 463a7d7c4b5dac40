/*
 * Matches from a given index of an element list, collecting bindings, and carries a Hashtable
 * environment that can be read or replaced.
 */
using System.Collections;
using System.Collections.Generic;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers.Impl
{
	internal interface IMatcher
	{
		bool Match(IList<HtmlElement> referent, int currentIndex, List<IList<HtmlElement>> bindings);

		void SetEnvironment( Hashtable e );
		Hashtable GetEnvironment();
	}
}
