/*
 * Configures the single-tag closer for HEAD so that a BODY tag or a BODY block closes its context;
 * GetNewInstance returns a new HtmlHEADCloser on every call, so instances share no state.
 */
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlHEADCloser : HtmlSingleTagCloser
	{
        public override string[] Pattern
        {
            get { return new string[] { "HEAD" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "BODY" }; }
        }

		public override string[] TagBlocksThatCloseContext {
			get { return new[] {"BODY"}; }
		}

		public override HtmlCollector GetNewInstance()
        {
            return new HtmlHEADCloser();
        }
    }
}
