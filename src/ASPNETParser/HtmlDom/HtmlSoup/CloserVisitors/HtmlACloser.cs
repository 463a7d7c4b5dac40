/*
 * Configures the single-tag closer for A: Pattern is A, no tag closes its context, an A block
 * does, and GetNewInstance returns a fresh closer each call.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlACloser: HtmlSingleTagCloser
    {
		public override string[] Pattern {
			get { return new string[] { "A" }; }
		}

		public override string[] TagsThatCloseContext {
			get { return new string[] { }; }
		}

		public override string[] TagBlocksThatCloseContext {
			get { return new[] {"A"}; }
		}

		public override HtmlCollector GetNewInstance()
        {
            return new HtmlACloser();
        }
    }
}
