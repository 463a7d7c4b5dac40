/*
 * Prepares the HTML tree for plain XML output. It removes every attribute whose name contains "@"
 * from each kind of tag, then hands over to the base HtmlVisitor. Tag blocks are also renamed
 * through RenameToAspControl. An artificially opened block is rebuilt as a plain TagBlock, so it
 * takes the TagBlock path, including the renaming.
 */
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser.HtmlDom
{
    public class XmlPreparationVisitor:HtmlVisitor
    {
        public override void Visit(TagBlockArtificiallyOpened t)
        {
            RemoveInvalidAttributes(t.StartTag.Attributes);
            // This call reaches the TagBlock overload below, which strips attributes a second time
            // (finding none left) and renames the block. The base visitor is then run on the new
            // TagBlock, not on t.
            Visit(new TagBlock(t.StartTag, t.ClosingTag, t.Body));
        }

        public override void Visit(TagBlockArtificiallyClosed t)
        {
            RemoveInvalidAttributes(t.StartTag.Attributes);
            base.Visit(t);
        }

        public override void Visit(TagBlock t)
        {
            RemoveInvalidAttributes(t.StartTag.Attributes);
            // Renaming happens before base.Visit, so any child visit sees the parent already
            // renamed.
            t.RenameToAspControl();
            base.Visit(t);
        }

        public override void Visit(Tag t)
        {
            RemoveInvalidAttributes(t.Attributes);
            base.Visit(t);
        }

        public override void Visit(TagInlined t)
        {
            RemoveInvalidAttributes(t.Attributes);
            base.Visit(t);
        }

        public override void Visit(TagIllegalInlined t)
        {
            RemoveInvalidAttributes(t.Attributes);
            base.Visit(t);
        }

        private void RemoveInvalidAttributes(AttributeList atts)
        {
            // Runs backwards so RemoveAt does not shift the entries not yet checked. For example,
            // with [id, x@y, a@b]: i=2 removes a@b, i=1 removes x@y, and i=0 keeps id.
            for (int i = atts.Count-1; i >=0; i--)
            {
                if (atts[i].Name.Contains("@"))
                {
                    atts.RemoveAt(i);
                }
            }
        }
    }
}
