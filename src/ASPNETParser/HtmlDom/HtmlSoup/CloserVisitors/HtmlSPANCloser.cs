/*
 * Closer configuration for SPAN whose context is closed by SPAN or TABLE tags, with its own
 * SiblingAware test.
 */
using ASPNETParser.HtmlDom;
using ASPNETParser.HtmlDom.HtmlStructure;

using ParserCommon;
using System;

namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    public class HtmlSPANCloser : HtmlSingleTagCloser
    {
        public override string[] Pattern
        {
            get { return new string[] { "SPAN" }; }
        }

        public override string[] TagsThatCloseContext
        {
            get { return new string[] { "SPAN", "TABLE" }; }
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlSPANCloser();
        }

        /// <summary>
        /// Returns true only when both stacks are non-empty, the newest pushed element's name
        /// equals t's tag name ignoring case, and that element is the very object on top of
        /// tagStack, not just one with the same name.
        /// </summary>
        public override bool SiblingAware(HtmlStructure.Tag t)
        {
            if (PushedElements.Count == 0)
            {
                return false;
            }
            if (tagStack.Count == 0)
            {
                return false;
            }

            HtmlElement top = PushedElements[PushedElements.Count - 1];
            HtmlElement tagStackTop = tagStack[tagStack.Count - 1].Element;

            if (!top.Name.ToUpper().Equals(t.TagName.ToUpper()))
            {
                return false;
            }

            if (!ReferenceEquals(top, tagStackTop))
            {
                return false;
            }

            return true;
        }
    }
}
