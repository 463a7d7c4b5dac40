/*
 * Rebuilds a flat element sequence into nested TagBlocks by pairing start and end tags. Start tags
 * go to the element list and, when DoesMatch accepts them, to tagStack with their list index; an
 * end tag searches tagStack from the top and, on a name match, wraps the opener and everything
 * after it into one block. Each block body is processed by a fresh instance from GetNewInstance,
 * whose results come back through PersistProperties.
 */
using System;
using System.Collections.Generic;
using ParserCommon;
using Zenletia.Aggiorno.Core.Common.Collections;
using ASPNETParser.HtmlDom.HtmlSoup.Scopers;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser.HtmlDom.HtmlSoup
{
    using HtmlStructure;
    public class HtmlCollector : HtmlUpdatingVisitor
    {
        /// <summary>
        /// Static and reassigned by every constructor, so all instances share the set built from
        /// the Pattern of the most recently constructed collector.
        /// </summary>
        protected static Zenletia.Aggiorno.Core.Common.Collections.ISet<string> PatternToMatch = new Zenletia.Aggiorno.Core.Common.Collections.HashSet<string>();
        private ElementStack<TagStackEntry> pendingStack;
        private readonly List<Template<TagStackEntry>> Templates;

        public virtual string[] Pattern { get { return new string[] { }; } }

        public virtual string[] Match { get { return Pattern; } }

        public ElementStack<TagStackEntry> PendingStack { get { return pendingStack; } set { pendingStack = value; } }

        public virtual int GetStackScope()
        {
            // The matched template index becomes the lowest tagStack position PopEndTag may
            // search; no match (-1) means the whole stack.
            int index = ScopeMatchUtilities<TagStackEntry>.Match(this.Templates, tagStack);
            if (index != -1) return index;
            return 0;
        }

        public HtmlCollector()
        {
            PatternToMatch = new Zenletia.Aggiorno.Core.Common.Collections.HashSet<string>();
            for (int i = 0; i < Pattern.Length; i++)
            {
                PatternToMatch.Add(Pattern[i]);
            }
            Templates = ScopeMatchUtilities<TagStackEntry>.ConstructTemplates();
        }

        public virtual bool DoesMatch(string TagName)
        {
            return true;
        }

        public virtual HtmlCollector GetNewInstance()
        {
            return new HtmlCollector();
        }

        public virtual void PushTag(HtmlElement t)
        {
            TagStackEntry tse = new TagStackEntry();
            int index = this.pushNode(t);
            // Every element is kept in the output list, but only non-empty tags accepted by
            // DoesMatch can later be closed by an end tag.
            if (!t.Empty && DoesMatch(t.OriginalTagName))
            {
                tse.TagName = t.OriginalTagName;
                tse.Index = index;
                tse.Element = t;
                tagStack.Add(tse);
            }
        }

        public virtual bool PopEndTag(HtmlElement t)
        {
            int limit = this.GetStackScope();
            int stackIndex;
            // Example: tagStack holds DIV then SPAN and a DIV end tag arrives; SPAN goes to
            // ReviewStack, then DIV matches and is collected with the open SPAN inside it.
            for (stackIndex = tagStack.Count - 1; stackIndex >= limit; stackIndex--)
            {
                TagStackEntry ts = tagStack[stackIndex];
                // A precedence conflict stops the search: the end tag stays unmatched and
                // Visit(EndTag) keeps it as a plain node.
                if (!CheckPrecedence(t.OriginalTagName, ts.OriginalTagName))
                {
                    this.ReviewStack(stackIndex, t, ts);
                    return false;
                }
                if (t.OriginalTagName.ToLower().Equals(ts.TagName.ToLower()))
                {
                    CollectStack(stackIndex, t, ts);
                    break;
                }
                ReviewStack(stackIndex, t, ts);
            }
            // True only when the loop broke on a match; an exhausted loop leaves stackIndex at
            // limit - 1.
            return stackIndex >= limit;
        }

        public virtual void ReviewStack(int stackIndex, HtmlElement ClosingTag, TagStackEntry ts)
        { 
        }

        public virtual void CollectStack(int stackIndex, HtmlElement ClosingTag, TagStackEntry ts)
        {
            TagBlock TB;
            ElementSequence TBElements;
            Tag opener = this.GetElementAt(ts);
            // Example: list [Text, DIV, Text, Text] with the opener at 1 gives a body of 4 - 1 - 1
            // = 2 elements; popN(3) removes the opener and body, and the block is pushed at index
            // 1.
            TBElements = new ElementSequence(PushedElements.Count - ts.Index - 1);

            for (int i = ts.Index + 1; i < PushedElements.Count; i++)
                TBElements.AppendElement(PushedElements[i]);
            TB = NewBlockFromClosedTag(opener, ClosingTag.GetEndTag, TBElements);
            PushedElements.popN(PushedElements.Count - ts.Index);
            this.pushNode(TB);
            // Drops the matched entry and every entry above it, so inner tags left open end up
            // inside the block without blocks of their own.
            tagStack.popN(tagStack.Count - stackIndex);
            CheckPushedElementsPrecedence(TB);
            Collected = true;
        }

        public virtual void CheckPushedElementsPrecedence(TagBlock block)
        {
            HtmlCollectorNoPrecedence conflicting = new HtmlCollectorNoPrecedence();
            conflicting.Visit(new HtmlDocument(new ElementSequence(block)));
        }

        public virtual bool CheckPrecedence(string first, string second)
        {
            string lowerFirst = first.ToLower();
            string lowerSecond = second.ToLower();
            if (lowerFirst.Equals(lowerSecond))
                return true;
            return !Globals.TAG_CONTAINMENT_INFO.HasOutterTagLessPrecedence(lowerFirst, lowerSecond);
        }

        // This could be called by any closer that chooses to adjust the element list
        public Tag GetElementAt(TagStackEntry ts)
        {
            // The stored index is used while it still points at the same object; otherwise the
            // index is looked up again and updated in the entry.
            if (PushedElements[ts.Index] != ts.Element)
                ts.Index = this.GetOpenerPosition(ts.Element);

            return (Tag)PushedElements[ts.Index];
        }

        public virtual Tag NewTag(string t, string NameSpace, AttributeList a)
        {
            return new Tag(t, NameSpace, a);
        }

        public virtual EndTag NewEndTag(string t)
        {
            return new EndTag(t);
        }

        public virtual TagBlock NewBlockFromClosedTag(Tag tag, EndTag t, ElementSequence blokElements)
        {
            if (tag.IsArtificial)
                return new TagBlockArtificiallyOpened(tag, t, blokElements);

            if (t.IsArtificial)
                return new TagBlockArtificiallyClosed(tag, t, blokElements);

            return new TagBlock(tag, t, blokElements);
        }

        public virtual TagBlock NewBlockFromOpenedTag(Tag tag, EndTag t, ElementSequence blokElements)
        {
            return new TagBlock(tag, t, blokElements);
        }


        public override void Visit(TagInlined t)
        {
            VisitTagInlined(t);
        }

        public override void Visit(TagIllegalInlined t)
        {
            Visit((Tag)t);
        }

        public void VisitTagInlined(Tag t)
        {
            // A self-contained tag becomes a block with a synthesized end tag sharing the tag's
            // locations, so later passes see it like any other block.
            TagBlock TB = new TagBlockInlined(t);
            TB.StartLocation = t.StartLocation;
            TB.FinalLocation = t.FinalLocation;
            EndTag endTag = new EndTag(t.OriginalTagName);
            endTag.StartLocation = t.StartLocation;
            endTag.FinalLocation = t.FinalLocation;
            TB.ClosingTag = endTag;
            pushNode(TB);
            Collected = true;
        }

        public override void Visit(Tag t)
        {
            PushTag(t);
        }

        public override void Visit(EndTag t)
        {
            if (!PopEndTag(t))
                pushNode(t);
        }

        public override void Visit(TagBlock bl)
        {
            // The body is matched by a separate collector with its own element list and tagStack,
            // so tags inside the block never pair with tags outside it; the block's own start and
            // closing tags are not visited.
            HtmlCollector nested = this.GetNewInstance();
            nested.Start();
            nested.Visit(bl.Body, bl, nested.ActionAfterVisitingBlockSequence);
            nested.Finish();
            this.PersistProperties(nested);
            pushNode(bl);
        }

        public virtual void PersistProperties(HtmlCollector c)
        {
        }

        public virtual void ActionAfterVisitingBlockSequence(ElementSequence s, HtmlElement parent)
        {
            this.DisposeElementStack(s, parent);
        }

        public int GetOpenerPosition(HtmlElement element)
        {
            return this.PushedElements.IndexOf(element);
        }
    }
}
