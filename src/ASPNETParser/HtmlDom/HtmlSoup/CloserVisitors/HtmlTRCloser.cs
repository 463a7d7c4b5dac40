/*
 * Configures the single-tag closer for TR: a TR, TABLE, TFOOT, COLGROUP or CAPTION tag closes its
 * context, while only a CAPTION or TFOOT block does; GetNewInstance returns a new closer.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlTRCloser: HtmlSingleTagCloser
	{
        public override string[] Pattern
        {
            get { return new string[] { "TR" }; }
        }
		
		public override string[] TagsThatCloseContext {
			get { return new string[] { "TR", "TABLE", "TFOOT", "COLGROUP", "CAPTION" }; }
		}


		public override string[] TagBlocksThatCloseContext {
			get { return new string[] { "CAPTION", "TFOOT" }; }
		}

		public override HtmlCollector GetNewInstance()
        {
            return new HtmlTRCloser();
        }
    }
}
