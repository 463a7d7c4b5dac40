using ParserCommon;

namespace ASPNETParser
{
namespace HtmlDom
{
namespace HtmlStructure
{
	/// <summary>
	/// An Annotation is a Comment with a name.
	/// It's thought to be used with specials comments only (like Code blocks)
	/// but can be used with regular comments as well
	/// </summary>
	public class Annotation : HtmlElement {
		private readonly string type;
		private readonly string text;

		public Annotation(string type, string text) {
			this.type = type;
			this.text = text;
		}

		public override void Accept(HtmlVisitor v) { v.Visit(this); }

		/// <summary>
		/// Must agree with ToString: 9 for "&lt;!--NOTE(", 1 for ")", 1 for the space and 3 for
		/// "--&gt;" make 14. Type "a" and text "bc" give 17.
		/// </summary>
		public int Length() { return 14 + type.Length + text.Length; } // "<!--NOTE(" == 9 + ")" == 1 + " " == 1 + "-->" == 3

		/// <summary>
		/// Uses "new", not override, so a call through HtmlElement or object does not reach this
		/// method; Name calls it directly.
		/// </summary>
		public new string ToString() { return "<!--NOTE(" + type + ") " + text + "-->"; }

		public override string Name 
		{
			get { return ToString(); }
		}

		/// <summary>
		/// Locations go through SafeInstance, so the clone does not share location objects with the
		/// original.
		/// </summary>
		public override HtmlElement Clone()
		{
			return new Annotation(type, text){
				StartLocation = this.StartLocation.SafeInstance(), 
				FinalLocation = this.FinalLocation.SafeInstance()};
		}
	}
}
}
}
