/*
 * A tag block whose end tag is wrapped in EndTagArtificial. It has its own visitor dispatch,
 * equality and location rules, and its start and final locations are those of the start tag alone;
 * setting them writes through to the start tag.
 */
using System;

namespace ASPNETParser.HtmlDom.HtmlStructure
{
    public class TagBlockArtificiallyClosed : TagBlock
    {
        /// <summary>
        /// The base receives an EndTagArtificial that wraps closeTag, not closeTag itself.
        /// </summary>
        public TagBlockArtificiallyClosed(Tag openTag, EndTag closeTag,ElementSequence b) : base(openTag, new EndTagArtificial(closeTag), b)
	    {
	    }
        public override void Accept(HtmlVisitor v)
        {
            // Overload resolution on this type picks the visitor's most specific Visit, so
            // visitors can handle these blocks apart from plain tag blocks.
            v.Visit(this);
        }
        /// <summary>
        /// Only equal to another artificially closed block that is either this same object, or has
        /// start locations that pass the != check and final locations that are equal by Equals.
        /// </summary>
        public override bool Equals(HtmlElement Other)
        {
            if (!(Other is TagBlockArtificiallyClosed))
            {
                return false;
            }
            if (Other == this)
            {
                return true;
            }
            if (BlockStartLocation != Other.BlockStartLocation)
            {
                return false;
            }
            return BlockFinalLocation.Equals(Other.BlockFinalLocation);
        }
        /// <summary>
        /// Illegal closing is judged from the start tag alone; the artificial end tag plays no
        /// part.
        /// </summary>
        public override bool IllegallyClosed
        {
            get
            {
                return StartTag.IllegallyClosed;
            }
        }
        /// <summary>
        /// Both locations come from StartTag, so the range reported for this block covers only its
        /// start tag, not its body or end tag.
        /// </summary>
        public override ParserCommon.ILocation StartLocation
        {
            get
            {
                return StartTag.StartLocation;
            }
            set
            {
                StartTag.StartLocation = value;
            }
        }
        public override ParserCommon.ILocation FinalLocation
        {
            get
            {
                return StartTag.FinalLocation;
            }
            set
            {
                StartTag.FinalLocation = value;
            }
        }
    }
}
