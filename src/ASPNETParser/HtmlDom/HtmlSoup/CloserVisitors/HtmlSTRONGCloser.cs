/*
 * Configures the single-tag closer for STRONG, where a STRONG tag closes its context;
 * TagBlocksThatCloseContext keeps the base class value.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
	public class HtmlSTRONGCloser : HtmlSingleTagCloser
	{
        public override string[] Pattern
        {
            get { return new string[] { "STRONG" }; }
        }

		public override string[] TagsThatCloseContext
        {
			get { return new string[] { "STRONG" }; }
        }

		public override HtmlCollector GetNewInstance()
        {
			return new HtmlSTRONGCloser();
        }
    }
}
