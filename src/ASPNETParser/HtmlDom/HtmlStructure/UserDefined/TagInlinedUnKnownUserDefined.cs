using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser.HtmlDom.HtmlStructure.UserDefined
{
    /// <summary>
    /// Self-closing custom tag whose definition is not known.
    /// </summary>
    public class TagInlinedUnKnownUserDefined : TagInlined
    {
        public TagInlinedUnKnownUserDefined(string t, string nameSpace, AttributeList a)
            : base(t, nameSpace, a)
        { }

        public TagInlinedUnKnownUserDefined(string t, string nameSpace)
            : base(t, nameSpace)
        { }


        public override void RenameToUnknown()
        {
            // Delegates to the shared static rule so inline and paired unknown custom tags are
            // renamed the same way.
            ASPNETParser.HtmlDom.HtmlStructure.UserDefined.TagUnKnownUserDefined.RenameToUnknown(this);
        }
    }
}
