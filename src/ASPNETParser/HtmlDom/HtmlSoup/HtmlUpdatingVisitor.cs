/*
 * Base visitor that copies each visited element into a fresh list per sequence and writes that
 * list back into the sequence only when a subclass sets Collected, leaving the sequence untouched
 * otherwise. Subclasses build tag blocks on top of this by overriding the Visit methods and
 * pushNode.
 */
using ParserCommon;
using Zenletia.Aggiorno.Core.Common.Collections;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser.HtmlDom.HtmlSoup
{
    using HtmlStructure;

    public class HtmlUpdatingVisitor : HtmlVisitor
    {
        protected ElementStack<HtmlElement> elements;

        /// <summary>
        /// Tagstack to match open tags and closing tags
        /// </summary>
        protected ElementStack<TagStackEntry> tagStack = new ElementStack<TagStackEntry>();

        private bool collected;


        protected virtual int pushNode(TagBlock e)
        {
            return pushNode((HtmlElement)e);
        }

        protected virtual int pushNode(HtmlElement e)
        {
            elements.Add(e);
            // Returns the element's index in the list, which collectors store to find openers
            // later.
            return elements.Count - 1;
        }

        public bool Collected
        {
            get { return collected; }
            set { collected = value; }
        }

        public ElementStack<HtmlElement> PushedElements
        {
            get { return elements; }
            set { elements = value; }
        }

        public override void Visit(Comment c)
        {
            pushNode(c);
        }

        public override void Visit(Text t)
        {
            pushNode(t);
        }

        public override void Visit(Newline n)
        {
            pushNode(n);
        }

        public override void Visit(Tag t)
        {
            pushNode(t);
        }

        public override void Visit(TagIllegalInlined t)
        {
            pushNode(t);
        }

        public override void Visit(EndTag t)
        {
            pushNode(t);
        }

        public override void Visit(TagBlock bl)
        {
            pushNode(bl); 
        }

        public override void Visit(HtmlDocument d)
        {
            this.Visit(d, DisposeElementStack);
        }

        public override void Visit(ElementSequence s, HtmlElement parent, ActionAfterVisitingSequence action)
        {

            // The list is replaced for each sequence, so a visitor cannot keep an outer list while
            // visiting a nested one; collectors use separate instances for that.
            this.elements = new ElementStack<HtmlElement>(s.Size());
            this.Collected = false;
            foreach (HtmlElement element in s)
                element.Accept(this);
            action(s, parent);
            // The action runs before the write-back, so its changes to the list are included.
            if (this.Collected)
                s.Elements = elements;
        }

        public virtual void DisposeElementStack(ElementSequence s, HtmlElement parent)
        {
            // Called after the document's top-level sequence; resets matching state.
            this.tagStack.ClearMe(); 
        }

    }
}
