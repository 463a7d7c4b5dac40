/*
 * Tag that carries its own ASP control name and prefix; RenameToAspControl writes both into the
 * tag's attribute list under the name and prefix keys, and Clone carries them into the copy.
 */
using System;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using ParserCommon;
using AttributeList = ASPNETParser.HtmlDom.HtmlStructure.Attributes.AttributeList;

namespace ASPNETParser.HtmlDom.HtmlStructure.UserDefined
{
	public class TagAsp : Tag,ITagAsp
	{

		private string aspTagName; 

		private string aspTagPrefix; 

		public TagAsp(String t, string newNameSpace) : base (t,newNameSpace)
		{
		}

		public TagAsp(String t, string newNameSpace, AttributeList a) : base(t,newNameSpace,a)
		{
		}

		public new string AspTagName
		{
			get
			{
				return aspTagName;
			}
			set
			{
				this.aspTagName = value;
			}
		}

		public new String AspTagPrefix
		{
			get
			{
				return aspTagPrefix;
			}
			set
			{
				aspTagPrefix = value;
			}
		}

		/// <summary>
		/// Static so it works on any Tag; the values go into attributes, not into the tag's own
		/// Name.
		/// </summary>
		public static void  RenameToAspControl(Tag t, String NewAspTagName, String NewAspTagPrefix)
		{
			t.Attributes.AddAttribute(ParserCommon.Globals.NAME_ATTR, NewAspTagName);
			t.Attributes.AddAttribute(ParserCommon.Globals.PREFIX_ATTR, NewAspTagPrefix);
		}

		public override void RenameToAspControl()
		{
			// Set AspTagName and AspTagPrefix first, otherwise their unset values are what get
			// written.
			RenameToAspControl(this, AspTagName, AspTagPrefix);
		}
		/// <summary>
		/// The ASP name, prefix, original name and locations are not copied here; Clone adds them.
		/// </summary>
		public new TagAsp CloneSimple()
		{
			return new TagAsp(this.Name,this.NameSpace,this.Attributes);
		}
		public override HtmlElement Clone()
		{
			TagAsp a = CloneSimple();
			a.OriginalTagName = this.OriginalTagName;
			a.StartLocation = StartLocation.SafeInstance();
			a.FinalLocation = FinalLocation.SafeInstance();
			a.AspTagPrefix = this.aspTagPrefix;
			a.AspTagName = this.aspTagName;
					
			return a;
		}
	}
}
