/*
 * Models user-defined tags of two kinds: an unknown one that can rename itself into the generic
 * unknown tag, and a known one that only passes construction on to the base tag.
 */
namespace ASPNETParser.HtmlDom.HtmlStructure.UserDefined
{
    public class TagUnKnownUserDefined : HtmlStructure.Tag
    {
        public TagUnKnownUserDefined(string t, string newNameSpace) : base(t, newNameSpace) { }
        public TagUnKnownUserDefined(string t, string newNameSpace,
              HtmlStructure.Attributes.AttributeList a)
            : base(t, newNameSpace, a) { }

        public static void RenameToUnknown(HtmlStructure.Tag t)
        {
            // The original tag name is saved as the name attribute first, because SetName then
            // replaces it and keeps only the namespace.
            t.Attributes.AddAttribute(ParserCommon.Globals.NAME_ATTR, t.OriginalTagName);
            t.SetName(ParserCommon.Globals.UNKNOWNTAG_TAG, t.NameSpace);
        }

        public override HtmlStructure.Tag CloneSimple()
        {
            // The copy takes the current name, so a renamed tag clones as the unknown tag.
            return new TagUnKnownUserDefined(TagName, NameSpace, this.Attributes);
        }

        public override void RenameToUnknown()
        {
            RenameToUnknown(this);
        }
    }
    public class TagKnownUserDefined : HtmlStructure.Tag
    {
        public TagKnownUserDefined(string t, string newNameSpace)
            : base(t, newNameSpace) { }
        public TagKnownUserDefined(string t, string newNameSpace, HtmlStructure.Attributes.AttributeList a)
            : base(t, newNameSpace, a) { }

    }
}
