/*
 * Configures the single-tag closer for LI: an LI or UL tag closes its context, but only an LI
 * block does; GetNewInstance yields a fresh closer on every call.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlLICloser : HtmlSingleTagCloser
	{
        public override string[] Pattern
        {
            get { return new string[] { "LI" }; }
        }

		public override string[] TagsThatCloseContext{
			get { return new [] { "LI", "UL" }; }
		}
		
		public override string[] TagBlocksThatCloseContext {
			get { return new[] {"LI"}; }
		}

		public override HtmlCollector GetNewInstance()
        {
            return new HtmlLICloser();
        }
    }
}
