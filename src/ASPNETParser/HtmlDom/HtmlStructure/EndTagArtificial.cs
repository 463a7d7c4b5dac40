/*
 * End tag flagged as artificial through IsArtificial. It compares equal only to another
 * EndTagArtificial with the same Name.
 */
using System;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
namespace ASPNETParser.HtmlDom.HtmlStructure
{
    public class EndTagArtificial : EndTag
    {
        public EndTagArtificial(String t)
            : base(t)
        {
        }

        /// <summary>
        /// Only the tag name of the given end tag is passed on; no other property is copied.
        /// </summary>
        public EndTagArtificial(EndTag t)
            : this(t.TagName)
        {
        }

        public override bool IsArtificial
        {
            get
            {
                return true;
            }
        }

        public override bool Equals(HtmlElement Other)
        {
            if (!(Other is EndTagArtificial))
            {
                return false;
            }
            if (Other == this)
            {
                return true;
            }
            // Two artificial end tags named "div" are equal, while a plain EndTag named "div"
            // fails the type test above.
            return Name == Other.Name;
        }
    }
}
