namespace ASPNETParser {
	namespace HtmlDom
	{
		namespace HtmlSoup
		{
			/// <summary>
			/// Used when we don't want the Collectos to do anything, because everything 
			/// that needs to be processed is being do it in the Parser. Avoids 
			/// doing too much processing over and over again.
			/// </summary>
			public class HtmlDefaultCollectorNull : HtmlDefaultCollector {

				/// <summary>
				/// Does nothing.
				/// </summary>
				/// <param name="d"></param>
				public override void Visit(HtmlStructure.HtmlDocument d) 
				{}
			}
		}
	}
}
