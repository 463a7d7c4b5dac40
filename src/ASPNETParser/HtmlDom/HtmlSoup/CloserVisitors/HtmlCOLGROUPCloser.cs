/*
 * Configures the single-tag closer for COLGROUP: a COLGROUP, TR, TD, THEAD or TFOOT tag closes its
 * context, as does a COLGROUP, TFOOT or THEAD block; GetNewInstance returns a new closer each
 * call.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlCOLGROUPCloser: HtmlSingleTagCloser
	{
        public override string[] Pattern
        {
            get { return new string[] { "COLGROUP" }; }
        }

		public override string[] TagsThatCloseContext {
			get { return new string[] { "COLGROUP", "TR", "TD", "THEAD", "TFOOT" }; }
		}

		public override string[] TagBlocksThatCloseContext {
			get
			{
				return new[] {
					"COLGROUP",
					"TFOOT",
					"THEAD"
				};
			}
		}

		public override HtmlCollector GetNewInstance()
        {
            return new HtmlCOLGROUPCloser();
        }
    }
}
