/*
 * Visitor that remembers the last visited element whose block starts no later than the configured
 * end position, along with where that element ends. A block tag is recorded with its closing tag's
 * final location and a childless tag with its own; other tags are skipped. Each qualifying visit
 * overwrites the previous one, so EndLocation reflects the last match in visit order. EndLine and
 * EndCol must be set before visiting.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

using ParserCommon;

namespace ASPNETParser.HtmlDom
{
    public class HtmlLastBlockTagCollector : HtmlVisitor
    {
        private HtmlElement lastTagBlockFound = ASPNETParser.HtmlDom.HtmlStructure.Tag_Null_Values.DEFAULT_NULL;

        private int endLine = -1;

        public int EndLine
        {
          set { endLine = value; }
        }

        private int endCol = -1;

        public int EndCol
        {
          set { endCol = value; }
        }

        private ParserCommon.ILocation endLocation = ParserCommon.Location_Null_Values.DEFAULT_NULL;

        private HtmlElement LastTagBlockFound
        {
          get { return lastTagBlockFound; }
        }

        private void SetLastTagBlockFound(HtmlElement element, ParserCommon.ILocation endLoc)
        {
          if (element.BlockStartLocation.Line < (endLine+1))
          {
            lastTagBlockFound = element;
            EndLocation = endLoc;
            return;
          }
          if (element.BlockStartLocation.Line == (endLine+1))
          {
            if (element.BlockStartLocation.Col <= endCol)
            {
              lastTagBlockFound = element;
            EndLocation = endLoc;
              return;
            }
          }
        }

        public ParserCommon.ILocation EndLocation
        {
            get { return endLocation; }
            set { endLocation = value; }
        }

        public override void Visit(TagBlock t)
        {
            SetLastTagBlockFound(t, t.ClosingTag.FinalLocation);
        }
        
        public override void Visit(Tag t)
        {
            if (!t.Childless())
            {
                return;
            }
            SetLastTagBlockFound(t, t.FinalLocation);
        }

        public override void Visit(HtmlDocument d) 
        {
            base.Visit(d);
        }
    }
}
