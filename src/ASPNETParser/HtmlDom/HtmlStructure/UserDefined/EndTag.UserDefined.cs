using ParserCommon;

namespace ASPNETParser
{
	namespace HtmlDom
	{
		namespace HtmlStructure
		{
			namespace UserDefined
			{
				/// <summary>
				/// Represents an EndTag that we don't recognize at all
				/// </summary>
				public class EndTagUnKnownUserDefined : EndTag
				{
					public EndTagUnKnownUserDefined(string t) : base(t) { }
					
					/// <summary>
					/// The name is replaced by Globals.UNKNOWNTAG_TAG, so the original name must be
					/// kept elsewhere if it is still needed.
					/// </summary>
					public override void RenameToUnknown() {
						SetName(Globals.UNKNOWNTAG_TAG);
					}
				}

			}
		}
	}
}
