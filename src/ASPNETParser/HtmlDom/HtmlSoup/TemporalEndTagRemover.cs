/*
 * Rewrites a document so that a tag block whose closing tag is marked temporal is replaced by an
 * artificially closed block with the same start tag, end tag and body. Artificially opened blocks
 * that have no children and a temporal closing tag are dropped. Each block's body is first passed
 * to a fresh remover, and Collected is set for every block visited.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup
{
    public class TemporalEndTagRemover : HtmlUpdatingVisitor, ITemporalEndTagRemover
    {
        #region ITemporalEndTagRemover Members
        public void RemoveTemporalEndTags( HtmlDocument d)
        {
            Visit(d);
        }
        #endregion

        public override void Visit(TagBlock bl)
        {
            VisitBody(bl);
            if (bl.ClosingTag.Temporal)
            {
                pushNode(new TagBlockArtificiallyClosed(bl.StartTag, bl.ClosingTag, bl.Body));
            }
            else
            {
                pushNode(bl);
            }
        }

        public override void Visit(TagBlockArtificiallyOpened bl)
        {
            VisitBody(bl);
            // Returning without pushing the block removes it from the output.
            if (bl.Children.Count == 0 && bl.ClosingTag.Temporal)
            {
                return;
            }
            pushNode(bl);
        }

        private void VisitBody(TagBlock bl)
        {
            Collected = true;
            // A new remover visits the body with this block as parent and a callback that does
            // nothing.
            TemporalEndTagRemover remover = new TemporalEndTagRemover();
            remover.Visit(bl.Body, bl, UselessEndTagsRemove);
        }

        private void UselessEndTagsRemove(ElementSequence s, HtmlElement parent)
        {
            // Do nothing :)
        }
    }
}
