/*
 * Abstract visitor with double dispatch: an element's Accept calls the Visit overload for its own
 * type. Subtype overloads, except TagBlockDecoration, cast to their base type and call that
 * overload, so overriding Visit(Tag), Visit(EndTag) or Visit(TagBlock) also covers the subtypes;
 * leaf overloads do nothing by default. Document traversal runs Start, visits each element of the
 * sequence in order, calls the after-sequence action, then runs Finish.
 */
using ASPNETParser.HtmlDom.HtmlStructure;


namespace ASPNETParser.HtmlDom
{
    /// <summary>
    /// Base class for all html vistors (an html visitor is an object that knows
    /// how to walk over an <c>HtmlStructure.HtmlDocument</c> or
    /// any of its subelements.  This is the design pattern "visitor"
    /// </summary>
    public abstract class HtmlVisitor
    {
        /// <summary>
        /// Static count of visitor instances constructed; each constructor call adds one.
        /// </summary>
        public static long counter = 0;

        /// <summary>
        /// Callback run after all elements of a sequence are visited, receiving the sequence and
        /// the element that owns it.
        /// </summary>
        public delegate void ActionAfterVisitingSequence(ElementSequence s, HtmlElement parent);

        protected HtmlVisitor()
        {
            counter++;
        }

        public virtual void Visit(Tag t)
        {
        }

        public virtual void Visit(TagArtificial t)
        {
            this.Visit((Tag)t);
        }

        public virtual void Visit(TagInlined t)
        {
            this.Visit((Tag)t);
        }

        public virtual void Visit(TagIllegalInlined t)
        {
            this.Visit((Tag)t);
        }

        public virtual void Visit(EndTag t)
        {
        }

        public virtual void Visit(EndTagArtificial t)
        {
            this.Visit((EndTag)t);
        }

        public virtual void Visit(EndTagTemporal t)
        {
            this.Visit((EndTag)t);
        }

        public virtual void Visit(Comment c)
        {
        }

        public virtual void Visit(Text t)
        {
        }

        public virtual void Visit(Newline n)
        {
        }

        public virtual void Visit(Annotation a)
        {
        }

        /// <summary>
        /// Unlike the other block overloads, this one does not fall back to Visit(TagBlock), so
        /// decoration blocks are skipped unless overridden.
        /// </summary>
        public virtual void Visit(TagBlockDecoration bl)
        {
        }

        public virtual void Visit(TagBlockArtificiallyClosed t)
        {
            this.Visit((TagBlock)t);
        }

        public virtual void Visit(TagBlockArtificiallyOpened t)
        {
            this.Visit((TagBlock)t);
        }

        public virtual void Visit(TagBlockAtomic t)
        {
            this.Visit((TagBlock)t);
        }

        public virtual void Visit(TagBlockInlined t)
        {
            this.Visit((TagBlock)t);
        }

        public virtual void Visit(TagBlock bl)
        {
            // Default block traversal visits the start tag, body and closing tag with a no-op
            // after-sequence action.
            Visit(bl, (ElementSequence a, HtmlElement b) => { });
        }

        public virtual void Visit(TagBlock bl, ActionAfterVisitingSequence action)
        {
            bl.StartTag.Accept(this);
            Visit(bl.Body, bl, action);
            bl.ClosingTag.Accept(this);
        }

        public virtual void Visit(ElementSequence s, HtmlElement parent, ActionAfterVisitingSequence action)
        {
            foreach (HtmlElement h in s)
            {
                h.Accept(this);
            }
            // Runs only after every element has been accepted, so the action sees the whole
            // sequence already processed.
            action(s, parent);
        }

        public virtual void Visit(HtmlDocument d)
        {
            Visit(d, (ElementSequence a, HtmlElement b) => { });
        }

        public virtual void Visit(HtmlDocument d, ActionAfterVisitingSequence action)
        {
            Start();
            Visit(d.Elements, d, action);
            Finish();
        }

        /// <summary>
        /// template methods called by the default visit methods, overwrite
        /// this for special "handling"
        /// </summary>
        public virtual void Start()
        {
        }
        public virtual void Finish()
        {
        }

    }
}
