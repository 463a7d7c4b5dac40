/*
 * Visitor that gathers the distinct names of the tags it meets into UnClosedTags. End tags are
 * turned into start tags first, so a closing tag adds its name just like an opening one. A tag
 * block's body is passed to the base sequence visit with a do-nothing after-sequence action.
 */
namespace ASPNETParser.HtmlDom.HtmlSoup.CloserVisitors
{
    using System.Collections.Generic;
    using ASPNETParser.HtmlDom.HtmlStructure;

    public class HtmlTagsGathererVisitor : HtmlVisitor
    {
        static HtmlVisitor.ActionAfterVisitingSequence doNothingAfterSequence = delegate(ElementSequence s, HtmlElement parent)
        {
            return;
        };

        private List<string> unClosedTags = new List<string>();        

        public List<string> UnClosedTags
        {
            get { return unClosedTags; }
            set { unClosedTags = value; }
        }

        public override void Visit(EndTag t)
        {
            Visit(new Tag(t.TagName, t.NameSpace));
        }

        public override void Visit(Tag t)
        {
            // Names are compared after ToUpper, so b and B count once, and the list keeps
            // first-seen order.
            if (!UnClosedTags.Contains(t.TagName.ToUpper()))
                UnClosedTags.Add(t.TagName.ToUpper());
        }

        public override void Visit(TagBlock bl)
        {
            Visit(bl.Body, bl, doNothingAfterSequence);
        }
    }
}
