/*
 * Header closer for H5 that sets only Pattern and returns a fresh instance from each
 * GetNewInstance call.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlH5Closer : HtmlHeaderCloser
    {
		public override string[] Pattern {
			get { return new string[] { "H5" }; }
		}

		public override HtmlCollector GetNewInstance()
        {
            return new HtmlH5Closer();
        }
    }
}
