/*
 * End tag type for known user-defined tags. It adds nothing to EndTag except a distinct type, and
 * NameInfoForTag.NewEndTag creates it.
 */
using System;

using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlStructure.UserDefined
{
    public class EndTagKnownUserDefined : EndTag
    {
        public EndTagKnownUserDefined(String t)
            :
            base(t)
        {
        }
    }
}
