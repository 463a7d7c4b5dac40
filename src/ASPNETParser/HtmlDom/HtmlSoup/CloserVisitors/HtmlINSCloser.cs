/*
 * Closes INS elements: INS is both the tag this closer matches and the tag that closes its
 * context, and each GetNewInstance call returns a new closer.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
	public class HtmlINSCloser:HtmlSingleTagCloser
	{
		public override string[] Pattern{get{return(new string[]{"INS"});} }
		public  override string[] TagsThatCloseContext{get{return(new string[]{"INS"});} }
		public override HtmlCollector GetNewInstance()
		{
			return(new HtmlINSCloser());
		}
	}
}
