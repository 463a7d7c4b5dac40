/*
 * Matches a compiled pattern against an element list and returns a result.
 */
using System.Collections.Generic;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers
{
	public interface ICompiledMatcher
	{
		IMatchResult Match( IList<HtmlElement> referent );
	}
}
