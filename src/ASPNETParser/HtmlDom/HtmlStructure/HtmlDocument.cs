/*
 * Root node of the tree: it wraps the top-level sequence, exposes it as its children, acts as its
 * own parent, and passes visitors to HtmlVisitor.Visit(HtmlDocument).
 */
using System.Collections.Generic;
using System.Text;

namespace ASPNETParser.HtmlDom.HtmlStructure
{
    public class HtmlDocument : HtmlElement
    {
        private ElementSequence elements;

        public HtmlDocument(ElementSequence s)
        {
            elements = s;
        }

        public ElementSequence Elements { get { return elements; } }

        public override List<HtmlElement> Children
        {
            get
            {
                return this.Elements;
            }
        }

        public static string NAME = "root";
        public override string Name
        {
            get { return NAME; }
        }
        public override void Accept(HtmlVisitor v)
        {
            v.Visit(this);
        }

        public override ElementSequence FlatMe(List<HtmlElement> filter)
        {
            ElementSequence newElements = new ElementSequence();
            foreach (HtmlElement element in elements)
            {
                newElements.AddRange(element.FlatMe(filter));
            }
            // Flattening replaces the stored sequence, so the document keeps the flattened form
            // after the call.
            elements = newElements;
            return elements;
        }

        public override HtmlElement Parent
        {
            get
            {
                // The root is its own parent, so the chain has no null end; setting a parent is
                // ignored.
                return this;
            }
            set
            {
                // do nothing
            }
        }

        public override void ReplaceChild(HtmlElement child, List<HtmlElement> NewChildren)
        {
            // Replacing the document itself swaps in a new sequence; any other child is replaced
            // in place inside Elements through the base method.
            if (child == this)
                elements = new ElementSequence(NewChildren);
            else
                base.ReplaceChild(child, NewChildren);
        }

        public override string ReportFlatten()
        {
            StringBuilder b = new StringBuilder();

            foreach (HtmlElement e in this.Elements)
            {
                b.Append(e.ReportFlatten());
            }

            return b.ToString();
        }
    }
}
