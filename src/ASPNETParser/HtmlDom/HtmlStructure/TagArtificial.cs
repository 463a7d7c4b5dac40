/*
 * Tag whose IsArtificial is always true. It is built either from a name, a namespace and an
 * optional attribute list, which is empty when omitted, or from an existing Tag's original name,
 * namespace and attributes.
 */
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser.HtmlDom.HtmlStructure
{
    public class TagArtificial : Tag
    {
        public TagArtificial(string t, string NameSpace, AttributeList a)
            : base(t, NameSpace, a) { }

        public TagArtificial(string t, string NameSpace)
            : base(t, NameSpace, new AttributeList())
        { }

        public TagArtificial(Tag t)
            : this(t.OriginalTagName, t.NameSpace, t.Attributes)
        {}

        public override bool IsArtificial
        {
            get { return true; }
        }
    }
}
