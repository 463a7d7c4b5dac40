using System.Collections.Generic;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance
{
    /// <summary>
    /// Sets the parent of every element of the document (the block or document holding it; a
    /// block passes it on to its own tags), so that ancestor paths can be computed.
    /// </summary>
    public class FindParentVisitor : HtmlVisitor
    {
        public override void Visit(ElementSequence s, HtmlElement parent, ActionAfterVisitingSequence action)
        {
            foreach (HtmlElement h in s)
            {
                h.Parent = parent;
            }
            base.Visit(s, parent, action);
        }

        /// <summary>
        /// Returns the ancestry of the element, the document first and the element last, as read
        /// from the parents set by the last visit.
        /// </summary>
        public List<HtmlElement> ComputePath(HtmlElement e)
        {
            List<HtmlElement> path = new List<HtmlElement>();
            HtmlElement current = e;
            path.Add(current);
            // The document is its own parent, which ends the walk.
            while (current.Parent != null && current.Parent != current)
            {
                current = current.Parent;
                path.Insert(0, current);
            }
            return path;
        }
    }
}
