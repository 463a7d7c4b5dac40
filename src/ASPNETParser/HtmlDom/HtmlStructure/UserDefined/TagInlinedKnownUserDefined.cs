/*
 * Behaves exactly like TagInlined, which it extends; its constructors only pass the tag name,
 * namespace and optional attributes on.
 */
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser.HtmlDom.HtmlStructure.UserDefined
{
    public class TagInlinedKnownUserDefined: TagInlined
    {
        public TagInlinedKnownUserDefined(string t, string nameSpace, AttributeList a) : base(t, nameSpace, a)
        {
        }

        public TagInlinedKnownUserDefined(string t, string nameSpace) : base(t, nameSpace)
        {
        }
    }
}
