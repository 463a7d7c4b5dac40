namespace ASPNETParser.HtmlDom.HtmlStructure
{
    /// <summary>
    /// With very high probability element is loaded directly from the document.
    /// </summary>
    public class TagBlockInlined : TagBlock
    {
        public TagBlockInlined(Tag openTag) : base(openTag)
        {
        }

        /// <summary>
        /// Always true for this type, unlike other blocks that may be built rather than read from
        /// the document.
        /// </summary>
        public override bool Inlined
        {
            get
            {
                return true;
            }
        }
    }
}
