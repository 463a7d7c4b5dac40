/*
 * Turns every tag whose name is on the global childless-tag list into a tag block and passes all
 * other tags through unchanged.
 */
using ASPNETParser.HtmlDom.HtmlStructure;
using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlChildlessTagCloser : HtmlTagCloserBase
    {
        public override string[] Pattern
        {
            get
            {
                return Globals.CHILDLESS_TAGS;
            }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlChildlessTagCloser();
        }


        public override void Visit(Tag t)
        {
            if (DoesMatch(t.TagName))
            {
                // The end tag is synthesized from the start tag's own name and the body is empty,
                // so a lone BR becomes a BR block with a matching end tag and no children;
                // Collected is set only on this path.
                TagBlock bl = NewBlockFromClosedTag(t, new EndTag(t.TagName), new ElementSequence());
                pushNode(bl);
                Collected = true;
            }
            else
                pushNode(t);
        }
    }
}
