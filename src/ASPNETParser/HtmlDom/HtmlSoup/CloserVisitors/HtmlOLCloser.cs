/*
 * Configures the single-tag closer for OL: no block closes its context, FONT is listed as an
 * invalid parent, and TagsThatCloseContext keeps the base class value.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlOLCloser: HtmlSingleTagCloser
	{
        public override string[] Pattern
        {
            get { return new string[] { "OL" }; }
        }

		public override string[] TagBlocksThatCloseContext {
			get { return new string[0]; }
		}

		public override string[] InvalidParents {
			get { return new string[] { "FONT" }; }
		}

		public override HtmlCollector GetNewInstance()
        {
            return new HtmlOLCloser();
        }
    }
}
