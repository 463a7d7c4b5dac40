/*
 * Extends the XML-writing visitor so that decoration blocks and artificially opened blocks are
 * written as elements with their children instead of being skipped. Their start-tag attributes are
 * copied with each value's ToString rather than the tag-aware conversion the base writer uses.
 */
using System.Xml;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup
{
    public class HtmlDecXmlWriterVisitor : HtmlXmlWriterVisitor
    {
        public HtmlDecXmlWriterVisitor(XmlWriter output, string inputID) : base(output,inputID)
        {
        }
        public void AddDecorationAttributes(Tag tag)
        {
            foreach (HtmlStructure.Attributes.IAttribute attribute in tag.Attributes)
            {
                // ParentNode already points at the element CreateChildHood just created, so
                // attributes land on it; a repeated attribute name overwrites the earlier value.
                ParentNode.SetAttribute(attribute.Name, attribute.Value.ToString());
            }
        }
        public override void Visit(TagBlockDecoration bl)
        {
            CreateChildHood(bl.StartTag, new AddAttributes(AddDecorationAttributes), bl.Body);
        }
        public override void Visit(TagBlockArtificiallyOpened bl)
        {
            CreateChildHood(bl.StartTag, new AddAttributes(AddDecorationAttributes), bl.Body);
        }
    }
}
