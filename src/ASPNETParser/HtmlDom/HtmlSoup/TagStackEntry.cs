
/*
 * Record pairing a tag name with an integer index and the HtmlElement it came from. Name and
 * OriginalTagName both read TagName, and setting OriginalTagName overwrites TagName, so an entry
 * holds a single name. Ordering between entries is delegated to their elements.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup
{
	public class TagStackEntry : INameable, System.IComparable<TagStackEntry>
	{
        string tagName;
        int index;
		ASPNETParser.HtmlDom.HtmlStructure.HtmlElement element;
		
		public TagStackEntry(string tagName, int index, ASPNETParser.HtmlDom.HtmlStructure.HtmlElement element){
			TagName = tagName;
			Index = index;
			Element = element;
		}

        public TagStackEntry()
		{
		}
		
		public string TagName
		{
			get { return tagName; }
			set { tagName = value; }
		}
		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		public ASPNETParser.HtmlDom.HtmlStructure.HtmlElement Element
        {
			get { return element; }
            set { element = value; }
		}

		public string Name 
		{
			get { return TagName; }
		}
		
		public virtual string OriginalTagName
		{
			get { return Name; }
			set { TagName = value; }
		}

		/// <summary>
		/// Element must be set on both this entry and the other one, or this call throws.
		/// </summary>
		public int CompareTo(TagStackEntry other)
		{
			return Element.CompareTo(other.Element);
		}
		
	}
}
