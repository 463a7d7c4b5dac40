/*
 * Base of every node in the HTML tree. It provides the visitor hook, source locations and ordering
 * by start position, default synthesized start and end tags, and a child list that is empty unless
 * a subclass overrides it, so tree edits only affect subclasses that expose a real list.
 */
using System;
using System.Collections.Generic;
using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlStructure
{
    /// <summary>
    /// Every element that can appear on an html page is actually a HtmlElement
    /// that knows how to write itself out, how long it is and wether it is an endtag
    /// and/or a block and/or a tag.
    /// </summary>
    public abstract class HtmlElement : IComparable<HtmlElement>, INameable
    {
        public abstract void Accept(HtmlVisitor v);
        public abstract string Name { get; }

        /// <summary>
        /// Each assignment stores value.SafeInstance() rather than the object passed in.
        /// </summary>
        public virtual ILocation StartLocation { get { return startLocation; } set { startLocation = value.SafeInstance(); } }
        public virtual ILocation FinalLocation { get { return finalLocation; } set { finalLocation = value.SafeInstance(); } }
        public virtual ILocation BlockStartLocation { get { return this.StartLocation; } }
        public virtual ILocation BlockFinalLocation { get { return this.FinalLocation; } }

        public int CompareTo(HtmlElement other)
        {
            // Positions of -1 compare equal to anything, so the ordering is not total; for
            // example, positions 5 and -1 give 0 while 5 and 7 give -1.
            if (StartLocation.Pos == -1 || other.StartLocation.Pos == -1) return 0;
            if (this.StartLocation.Pos == other.StartLocation.Pos) return 0;
            if (this.StartLocation.Pos < other.StartLocation.Pos)
                return -1;
            return 1;
        }

        public virtual ElementSequence FlatMe(List<HtmlElement> filter)
        {
            return new ElementSequence(this);
        }

        public virtual string OriginalTagName { get { return this.Name; } set { } }

        public virtual bool IsArtificial { get { return false; } }

        /// <summary>
        /// Each read builds a new EndTag, so the result is never the same object twice and edits to
        /// it do not reach this element.
        /// </summary>
        public virtual EndTag GetEndTag { get { return new EndTag(this.Name) { StartLocation = this.StartLocation, FinalLocation = this.FinalLocation }; } }

        /// <summary>
        /// Same as GetEndTag, using NameSpace for the new Tag.
        /// </summary>
        public virtual Tag GetTag { get { return new Tag(this.Name, NameSpace) { StartLocation = this.StartLocation, FinalLocation = this.FinalLocation }; } }

        public virtual bool Empty { get { return false; } }

        private HtmlElement parent;
        public virtual HtmlElement Parent { get { return this.parent; } set { parent = value; } }

        public virtual List<HtmlElement> Children
        {
            get
            {
                // A new empty list on each call, so ReplaceChild on an element without an override
                // finds nothing and does nothing.
                return new List<HtmlElement>();
            }
        }
        
        public virtual HtmlElement Clone()
        {
            // Returns the same instance, not a copy.
            return this;
        }

        public virtual string ReportFlatten()
        {
            return ToString();
        }

        public virtual void ReplaceChild(HtmlElement child, List<HtmlElement> NewChildren)
        {
            int index = Children.IndexOf(child);
            if (index == -1) return;
            // Inserting before removing keeps the found index valid; this only works when Children
            // returns the same stored list on each call.
            Children.InsertRange(index, NewChildren);
            Children.Remove(child);
        }

        public virtual bool Equals(HtmlElement Other)
        {
            return this == Other;
        }


        public virtual bool CreatesScope()
        {
            return false;
        }

        public virtual bool Childless()
        {
            return false;
        }

        public virtual bool IsBlockTag()
        {
            return false;
        }

        public virtual bool IllegallyClosed
        {
            get { return false; }
        }

        public virtual bool StyleTag
        {
            get { return false; }
        }

        public virtual string NameSpace { get { return "urn:xhtml.ais"; } }

        public virtual void RenameToUnknown()
        {
        }

        public virtual void RenameToAspControl()
        {
        }

        private ILocation startLocation = new Location();
        private ILocation finalLocation = new Location();
    }
}
