/*
 * A tag block whose opening tag is wrapped in TagArtificial; Accept sends visitors to their
 * overload for this type.
 */
using ParserCommon;
namespace ASPNETParser.HtmlDom.HtmlStructure
{
    public class TagBlockArtificiallyOpened : TagBlock
    {
        public TagBlockArtificiallyOpened(Tag openTag, EndTag closeTag, ElementSequence b)
            : base(new TagArtificial(openTag), closeTag, b)
        {
        }

        public override void Accept(HtmlVisitor v)
        {
            v.Visit(this);
        }
    }
}
