using ASPNETParser.HtmlDom;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser.HtmlDom.HtmlStructure.UserDefined
{
	/// <summary>
	/// A tag inlined which must be transform to an ASP.NET control
	/// </summary>
	public class TagInlinedAsp : TagInlined, ITagAsp, INameable
	{
		/* Atributes */
		private string  aspTagName;		// tag name for the asp.net control
		private string  aspTagPrefix;	// tag prefix for the asp.net control
		

		/// <summary>
		/// Only forwards to TagInlined; the control name and prefix stay unset here.
		/// </summary>
		public TagInlinedAsp(string t, string nameSpace, AttributeList a)
			:base(t,nameSpace,a)
		{
		}
		public TagInlinedAsp(string t, string nameSpace)
			:base(t,nameSpace)
		{
		}
		
		/* Methods */
		public string AspTagName
		{
			get { return this.aspTagName; }			
			set { this.aspTagName = value; }
		}
		public string AspTagPrefix
		{
			get { return this.aspTagPrefix; }
			set { this.aspTagPrefix = value; }
		}
		/// <summary>
		/// Passes the current AspTagName and AspTagPrefix values, so both should be set before
		/// calling; neither constructor assigns them.
		/// </summary>
		public override void RenameToAspControl()
		{
			TagAsp.RenameToAspControl(this, this.AspTagName, this.AspTagPrefix);
		}

	}
}
