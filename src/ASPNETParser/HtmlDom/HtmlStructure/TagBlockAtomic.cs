using System.Collections.Generic;

namespace ASPNETParser.HtmlDom.HtmlStructure
{
    /// <summary>
    /// Defines a TagBlock that share all the properties with TagBlock but regards to formating it
    /// as an atomic. That is, the tag block along with its contents is treated as one single
    /// token.
    /// </summary>
    public class TagBlockAtomic : TagBlock
    {
        /// <summary>
        /// Construct a TagBlockAtomic element
        /// </summary>
        /// <param name="openTag">The open tag that belongs to the block</param>
        /// <param name="b">The contents of the block. Should not contain the closing tag</param>
        public TagBlockAtomic(Tag openTag, ElementSequence b)
            : base(openTag, b)
        { }

        /// <summary>
        /// Flats out the contents of the tag block but in the weird manner of regarding it as an
        /// atomic element meaning it would be treated as a single token
        /// </summary>
        /// <returns>An element sequence containing this element</returns>
        public override ElementSequence FlatMe(List<HtmlElement> filter)
        {
            // The block is wrapped as one element without recursing into its contents, so
            // flattening a parent yields this whole block as a single token and none of its
            // children appear separately.
            return new ElementSequence(this);
        }
    }
}
