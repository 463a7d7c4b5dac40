/*
 * Tells whether a match succeeded and which element lists were bound during it.
 */
using System.Collections.Generic;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers
{
	public interface IMatchResult
	{
		bool Matched{get;}
		IList< IList<HtmlElement> > Bindings{get;}
	}
}
