/*
 * Holds a piece of literal text as an HTML element whose name and string form are the text itself.
 */
namespace ASPNETParser.HtmlDom.HtmlStructure  
{
    /// <summary>
	/// Holds some literal text.
	/// </summary>
	public   class Text: HtmlElement
	{
        private string text;

		public Text( string t)
		{
			text = t;
		}

        ////////////////////////////////////////////////
        /// PROPERTIES
        /// /////////////////////////////////////////////
		public string TextLiteral
		{
			get{ return text; }
			set{ text = value; }
		}

		public override void Accept (HtmlVisitor v)
		{
			v.Visit (this);
		}

		public int Length()
		{
			return text.Length;
		}

		public override string ToString()
		{
			return text;
		}

		public override string Name { get { return ToString(); } }

        public override HtmlElement Clone(){
			// The copy keeps the same string, and both locations are passed through SafeInstance.
			return new Text( this.text)
				{ 
					StartLocation = this.StartLocation.SafeInstance(),
					FinalLocation = this.FinalLocation.SafeInstance() 
				}; 
        }


    }
}
