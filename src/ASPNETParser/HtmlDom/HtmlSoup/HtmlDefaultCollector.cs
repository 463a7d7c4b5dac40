/*
 * Collector that turns a lone start tag or lone end tag into a complete block. It builds the
 * missing partner with the same tag name and original name, gives the block an empty element
 * sequence, pushes it, and marks itself Collected. ProperlyEndeded is the negation of Collected,
 * so it turns false after either Visit overload has run.
 */
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.UserDefined;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using ASPNETParser.AttributeParser;
using ASPNETParser.HtmlDom.HtmlStructure.NameInfoForTag;
using ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors;
using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlSoup
{
    public class HtmlDefaultCollector : HtmlTagCloserBase
    {
        public virtual bool ProperlyEndeded
        {
            get
            {
                return !Collected;
            }
        }

        public override void Visit(Tag t)
        {
            // The built end tag gets only the name, plus the original name copied on the next
            // line, so no namespace is set on it.
            EndTag end = new EndTag(t.TagName);
            end.OriginalTagName = t.OriginalTagName;
            pushNode(NewBlockFromClosedTag(t, end, new ElementSequence()));
            Collected = true;
        }

        public override void Visit(EndTag t)
        {
            // Here the built start tag takes the end tag's namespace, so the block stays in the
            // same namespace as the end tag.
            Tag tag = new Tag(t.TagName,t.NameSpace);
            tag.OriginalTagName = t.OriginalTagName;
            pushNode(NewBlockFromOpenedTag(tag, t, new ElementSequence()));
            Collected = true;
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlDefaultCollector();
        }
    }
}
