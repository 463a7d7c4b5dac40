namespace ASPNETParser.HtmlDom.HtmlStructure
{
	/// <summary>
	/// A line break in the page; it writes no XML of its own.
	/// </summary>
	public class Newline : HtmlElement
	{
		public override void Accept(HtmlVisitor v)
		{
			v.Visit(this);
		}

		public override string ToString()
		{
			return "\n";
		}

		public override string Name
		{
			get { return ToString(); }
		}

		public override HtmlElement Clone()
		{
			return new Newline()
				{
					StartLocation = this.StartLocation.SafeInstance(),
					FinalLocation = this.FinalLocation.SafeInstance()
				};
		}
	}
}
