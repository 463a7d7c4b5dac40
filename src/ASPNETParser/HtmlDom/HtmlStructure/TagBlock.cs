/*
 * Represents an element made of a start tag, a matching end tag and a body of child elements. Most
 * naming, parent and location queries are passed on to the two tags. The start tag answers name,
 * namespace, scope and style questions. Renames and original-name changes are applied to both tags
 * together. FlatMe either keeps the block whole or expands it into its tags and flattened body,
 * depending on a filter list.
 */
using System.Collections.Generic;
using System;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlStructure
{
    /// <summary>
    /// Defines a tag with opening and ending tag and a body block.
    /// </summary>
    public class TagBlock : HtmlElement
    {
        private Tag startTag;
        private EndTag endTag;
        private ElementSequence body;

		/// <summary>
		/// Shared by all blocks. Each new block takes the current value as its id and then
		/// increments it, so ids run 0, 1, 2 in creation order.
		/// </summary>
		public static int count = 0;
		public int id = count++;

		/**
         * Constructor del elemento 
         */
		public TagBlock(string name, string NewNameSpace, AttributeList aList, ElementSequence b)
        {
            // The end tag gets only the name, not the namespace given to the start tag.
            startTag = new Tag(name, NewNameSpace, aList);
            endTag = new EndTag(name);
            body = b;
        }

        public TagBlock(Tag openTag, EndTag closeTag)
        {
            startTag = openTag;
            endTag = closeTag;
            body = new ElementSequence();
		}

        public TagBlock(Tag openTag, EndTag closeTag, ElementSequence b)
        {
            startTag = openTag;
            endTag = closeTag;
            body = b;
		}

		public TagBlock(Tag openTag, ElementSequence b)
        {
            startTag = openTag;
			// The end tag is built from the start tag's name, so a pair made this way always has
			// matching names.
			endTag = new EndTag(openTag.TagName);
            body = b;
		}

        public TagBlock(Comment c, string NewNameSpace)
        {
            // Wraps a comment as the only body element of a block whose tags are both named
            // Comment.
            startTag = new Tag("Comment", NewNameSpace);
            endTag = new EndTag("Comment");
            body = new ElementSequence(c);
        }

		/// <summary>
		/// Chains to the start-tag-and-body constructor with an empty body and a derived end tag.
		/// </summary>
		public TagBlock(Tag openTag) : this(openTag, new ElementSequence()){}

        
        ////////////////////////////////////////////////
        /// PROPERTIES
        /// /////////////////////////////////////////////
        
		public Tag StartTag{
            get {return startTag;}
			set {startTag = value;}
		}

        public EndTag ClosingTag{
            get {return endTag;}
			set {endTag = value;}
		}

        public ElementSequence Body{
            get {return body;}
			set {body = value;}
		}

        public override void Accept(HtmlVisitor v){
            v.Visit(this);
        }

        public override string ToString(){
            return String.Format ("{0}...{1}", StartTag.ToString(), ClosingTag.ToString());
		}

		/// <summary>
		/// Renames both tags, but only the start tag receives the namespace.
		/// </summary>
		public void UpdateTagName (string TagName, string NewNameSpace) {
			StartTag.SetName (TagName, NewNameSpace);
			ClosingTag.SetName (TagName);
		}

		public override string Name { get { return StartTag.TagName; } }
		public override ILocation BlockStartLocation { get { return StartTag.StartLocation; } }
		/// <summary>
		/// The block's final location is the closing tag's start location, not where the closing
		/// tag ends.
		/// </summary>
		public override ILocation BlockFinalLocation {get { return ClosingTag.StartLocation; } }
		/// <summary>
		/// True when either bound is a different object from the shared DEFAULT_NULL location. A
		/// block whose two bounds are both that default counts as not user defined.
		/// </summary>
		public bool UserDefined { get { return ((object)BlockStartLocation != (object)Location_Null_Values.DEFAULT_NULL || (object)BlockFinalLocation != (object)Location_Null_Values.DEFAULT_NULL); } }
        public override ElementSequence FlatMe(List<HtmlElement> filter)
        {  
            // If the filter names neither the block nor either of its tags, the block is kept
            // whole as a single element.
            if (   !filter.Contains(this) 
                && !filter.Contains(StartTag) 
                && !filter.Contains(ClosingTag)){
                return new ElementSequence(this);
            }

            ElementSequence res = new ElementSequence ();
           
            // The start tag is emitted unless the closing tag is filtered and the start tag is
            // artificial. For example, an artificial start tag with a filtered closing tag is
            // dropped, leaving only the body and the closing tag.
            if (!filter.Contains(ClosingTag) || !StartTag.IsArtificial)
            	res.AppendElements(StartTag.FlatMe(filter));

            foreach(HtmlElement element in Body)
                res.AppendElements (element.FlatMe(filter));

            // Mirror of the start-tag rule: an artificial closing tag is dropped when the start
            // tag is in the filter.
            if (!filter.Contains(StartTag) || !ClosingTag.IsArtificial)
            	res.AppendElements(ClosingTag.FlatMe(filter));
            
            

            return res;
        }

        /// <summary>
        /// The copy shares the same start tag, end tag and body objects with this block. Only the
        /// two locations go through SafeInstance.
        /// </summary>
        public override HtmlElement Clone(){
			return new TagBlock(
				this.startTag,
				this.endTag,
				this.body
			) { 
				StartLocation = this.StartLocation.SafeInstance(),
				FinalLocation = this.FinalLocation.SafeInstance() 
            };
        }

        public override EndTag GetEndTag {get {return ClosingTag;} }
        public override Tag GetTag {get {return StartTag;} }

        /// <summary>
        /// Setting the parent also sets it on both tags, so they report the same parent as the
        /// block.
        /// </summary>
        public override HtmlElement Parent {
            set 
            { 
                base.Parent = value;
                StartTag.Parent = value; 
                ClosingTag.Parent = value; 
            }
        }

        public override List<HtmlElement> Children {
            // Returns the body sequence as the child list.
            get {return this.Body;} 
        }

        public override string ReportFlatten(){
            return "*";
        }

		/// <summary>
		/// Two distinct blocks are equal only when their start and final locations are the very
		/// same objects. Names and content are not compared.
		/// </summary>
		public override bool Equals(HtmlElement Other) {
			if(!(Other is TagBlock)) return false;
			if((object)Other == (object)this) return true;

			if((object)this.BlockStartLocation != (object)Other.BlockStartLocation) return false;
            return (object)this.BlockFinalLocation == (object)Other.BlockFinalLocation; 
        }

        public override bool CreatesScope(){
            return this.startTag.CreatesScope();
        }

        public override string NameSpace
        {
            get { return StartTag.NameSpace; }
        }
        
        public override string OriginalTagName
        {
            get
            {
                return StartTag.OriginalTagName;
            }
            set
            {
                StartTag.OriginalTagName = value;
                ClosingTag.OriginalTagName = value;
            }
        }

        public override void RenameToUnknown()
        {
            StartTag.RenameToUnknown();
            ClosingTag.RenameToUnknown();
        }
        
		public override void RenameToAspControl()
		{
            StartTag.RenameToAspControl();
            ClosingTag.RenameToAspControl();
		}

        public override bool IllegallyClosed
        {
            get
            {
                // Illegally closed when the start tag reports it, or when the block is not inlined
                // and its start tag is childless.
                return StartTag.IllegallyClosed || ( !(this.Inlined) && (StartTag.Childless()) );
            }
        }

        public virtual bool Inlined
        {
            // Always false here. Overriding it in a derived type changes the IllegallyClosed
            // result.
            get{ return false; }
        }

		public override bool StyleTag
		{
			get
			{
                return StartTag.StyleTag;
			}
		}
    }
}
