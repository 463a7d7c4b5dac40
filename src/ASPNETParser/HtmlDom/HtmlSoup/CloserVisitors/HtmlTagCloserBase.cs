/*
 * Base for closers: it tracks only tag names in the shared pattern set, searches the whole tag
 * stack with no precedence stops, and wraps every block it collects as artificially closed;
 * subclasses supply the context lists.
 */
using System;
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    using System;
    using ASPNETParser.HtmlDom.HtmlStructure;
    public class HtmlTagCloserBase : HtmlCollector
    {
        public virtual string[] TagsThatCloseContext { get { return new string[] { }; } }

        public virtual string[] TagBlocksThatCloseContext { get { return new string[] { }; } }
        public override void CheckPushedElementsPrecedence(TagBlock block)
        {
            //Since intermediate tags can be generated, do nothing
        }

        public override bool CheckPrecedence(string first, string second)
        {
            return true;
        }

        public override int GetStackScope()
        {
            return 0;
        }

        public override bool DoesMatch(string TagName)
        {
            // Upper-cases the name, so entries in PatternToMatch must be upper case.
            return HtmlCollector.PatternToMatch.Contains(TagName.ToUpper());
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlTagCloserBase();
        }

        public override TagBlock NewBlockFromClosedTag(Tag tag, EndTag t, ElementSequence blokElements)
        {
            return new TagBlockArtificiallyClosed(tag, t, blokElements);
        }

        public override TagBlock NewBlockFromOpenedTag(Tag tag, EndTag t, ElementSequence blokElements)
        {
            return new TagBlockArtificiallyOpened(tag, t, blokElements);
        }
    }
}
