/*
 * Builds the start, inline and end tag objects for tags handled as server controls, using the
 * TagAsp, TagInlinedAsp and EndTagAsp types. Start and inline tags get the name and namespace held
 * by the base class, plus the original name, prefix and control name stored here. AspTagPrefix and
 * AspTagName must therefore be set before NewTag or NewTagInlined is called, or the new tag
 * receives whatever they hold at that moment.
 */
using System;
using ASPNETParser.HtmlDom.HtmlStructure.UserDefined;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser {
	namespace HtmlDom
	{
		namespace HtmlStructure
		{
			namespace NameInfoForTag
			{
				/// <summary>
				/// Create Tags, TagBlocks and End tags that are comming from
				/// ASP+ Controls
				/// </summary>
				public class NameInfoForTagAsp : NameInfoForTag
				{
	
					private string aspTagName;
					/// <summary>
					/// The name of the control that the tag is text
					/// </summary>
					public string AspTagName {
						get { return aspTagName; }
						set { aspTagName = value; }
					}

					private string aspTagPrefix;
					/// <summary>
					/// The Prefix of the Control
					/// </summary>
					public string AspTagPrefix {
						get { return aspTagPrefix; }
						set {aspTagPrefix = value;}
					}

					public NameInfoForTagAsp(String newOriginalTagName): 
						base("urn:asp.ais" ,
						newOriginalTagName , "aspNetControl")
					{
					}

					private void SetProperties(ITagAsp tag)
					{
						tag.OriginalTagName = this.OriginalTagName;
						tag.AspTagPrefix = this.AspTagPrefix;
						tag.AspTagName = this.AspTagName;
					}

					public override Tag NewTag(AttributeList attributes) 
					{
						TagAsp Newtag = new TagAsp(this.CurrentTagName, this.NameSpace, attributes);
						SetProperties(Newtag);						
						return Newtag;
					}

					public override TagInlined NewTagInlined(AttributeList attributes) 
					{
						TagInlinedAsp Newtag = new TagInlinedAsp(this.CurrentTagName, this.NameSpace, attributes);
						SetProperties(Newtag);						
						return Newtag;
					}

					/// <summary>
					/// The end tag receives only the original name; the prefix and control name are
					/// not copied to it.
					/// </summary>
					public override EndTag NewEndTag() 
					{
						EndTag Newtag = new EndTagAsp(this.CurrentTagName); 
						Newtag.OriginalTagName = this.OriginalTagName;
						return Newtag;
					}

				}
			}
		}
	}
}
