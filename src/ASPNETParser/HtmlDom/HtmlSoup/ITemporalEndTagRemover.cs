/*
 * Declares a single step that removes temporal end tags from a given HtmlDocument and returns
 * nothing.
 */
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors;
using ASPNETParser.HtmlDom.HtmlSoup.Scopers;

namespace ASPNETParser.HtmlDom.HtmlSoup
{
	public interface ITemporalEndTagRemover
	{
		void RemoveTemporalEndTags( HtmlDocument d );
	}
}
