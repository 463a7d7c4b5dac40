/*
 * Closes open elements named by the subclass's first Pattern entry by synthesizing end tags: a
 * start tag or block named in the context lists first pops any open element of that name. After
 * each nested sequence, DisposeElementStack closes entries pending from deeper levels, parks this
 * level's entries in PendingStack when the parent is in InvalidParents, then closes the rest.
 * PendingStack moves upward as the outer collector merges nested stacks in PersistProperties.
 */
using System;
using System.Collections.Generic;
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    using System;
    using ASPNETParser.HtmlDom.HtmlStructure;
    public class HtmlSingleTagCloser : HtmlTagCloserBase
    {
        public virtual string[] InvalidParents { get { return new string[] { }; } }

        public override void Visit(Tag t)
        {
            PopArtificialTag(t, TagsThatCloseContext);
            this.PushTag(t);
        }

        public override void Visit(TagIllegalInlined t)
        {
            // base.Visit re-enters Visit(Tag) here, so an illegally inlined tag is checked against
            // both lists.
            PopArtificialTag(t, TagBlocksThatCloseContext);
            base.Visit(t);
        }

        public override void Visit(TagBlock t)
        {
            PopArtificialTag(t.StartTag, TagBlocksThatCloseContext);
            base.Visit(t);
        }

        public override void Visit(TagBlockArtificiallyClosed t)
        {
            // The base call reaches Visit(TagBlock) through HtmlVisitor's fallback, so this block
            // is also checked against TagBlocksThatCloseContext.
            PopArtificialTag(t.StartTag, TagsThatCloseContext);
            base.Visit(t);
        }

        private void PopArtificialTag(Tag t, string[] ElementsThatCloseContext)
        {
            foreach (string tempStringName in ElementsThatCloseContext)
            {
                // Case-insensitive; the first matching name pops one end tag and stops.
                if (tempStringName.ToUpper().Equals(t.TagName.ToUpper()) && !this.SiblingAware(t))
                {
                    PopEndTag(new EndTag(this.Pattern[0]));
                    break;
                }
            }
        }

        public virtual bool SiblingAware(Tag t)
        {
            return false;
        }

        private bool ImproperAncestor(HtmlElement parent)
        {
            return Array.FindIndex(InvalidParents, (string current) => current.ToLower() == parent.Name.ToLower()) != -1;
        }

        public virtual void CloseOffSpringPendingOpenTags(HtmlElement parent)
        {
            if (PendingStack == null || PendingStack.Count == 0) 
                return;
            if (ImproperAncestor(parent)) 
                return;
            foreach (TagStackEntry tse in PendingStack)
            {
                pushNode(new EndTagTemporal(tse.Name));
                Collected = true;
            }
            PendingStack.Clear();
        }

        public virtual void UndoInvalidClosing(HtmlElement parent)
        {
            foreach (HtmlElement element in elements)
            {
                // Pattern[0] is compared against an upper-cased name, so it must be upper case to
                // match anything.
                if (element.Name.ToUpper().Equals(this.Pattern[0]) && element.GetEndTag.IsArtificial)
                    PendingStack.Add(new TagStackEntry(element.GetTag.OriginalTagName, -1, element.GetTag));
            }
        }

        public virtual void StoreOpenTagsForAncestor(HtmlElement parent)
        {
            if (!ImproperAncestor(parent))
                return;
            PendingStack = (PendingStack == null) ? new ElementStack<TagStackEntry>() : PendingStack;
            //undo any "improper" actions
            UndoInvalidClosing(parent);
            foreach (TagStackEntry tempElement in tagStack)
            {
                if (tempElement.Name.ToUpper().Equals(Pattern[0]))
                    PendingStack.Add(tempElement);
            }
            PendingStack.SortByPosition();
        }

        public virtual void CloseInmediateChildrenOpenTags()
        {
            while (tagStack.ContainsLowerCase(Pattern[0]))
                PopEndTag(new EndTag(Pattern[0]));

            tagStack.Clear();
        }

        public override void DisposeElementStack(ElementSequence s, HtmlElement parent)
        {
            // Order matters: pending entries inherited from nested blocks are closed before this
            // level's own entries are stored, so stored ones travel up rather than being closed
            // here, and storing must precede CloseInmediateChildrenOpenTags because that clears
            // tagStack.
            CloseOffSpringPendingOpenTags(parent);
            StoreOpenTagsForAncestor(parent);
            CloseInmediateChildrenOpenTags();

        }

        public override void PersistProperties(HtmlCollector c)
        {
            // Without a stack of its own, this collector adopts the nested collector's stack
            // object rather than copying it.
            if (PendingStack == null)
            {
                PendingStack = c.PendingStack;
                return;
            }
            if (c.PendingStack == null) return;
            PendingStack.AddRange(c.PendingStack);
        }

    }
}
