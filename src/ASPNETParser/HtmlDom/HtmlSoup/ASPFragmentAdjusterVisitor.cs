/*
 * Moves positions of parsed HTML elements and their attributes from fragment-relative coordinates
 * to document coordinates, using StartLine and StartColumn from the parse context. Every visited
 * node kind goes through AdjustHtmlElementPosition, which fixes the element's start and end and
 * then each attribute of its tag. Locations change in place, so visiting a node twice shifts it
 * twice.
 */
using ASPNETParser.ParsingContext;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlSoup
{
    public class ASPFragmentAdjusterVisitor : HtmlVisitor
    {
        private readonly ParseContext context;

        public ASPFragmentAdjusterVisitor(ParseContext context)
        {
            this.context = context;
        }

        public override void Visit(Tag t)
        {
            AdjustHtmlElementPosition(t);
        }

        public override void Visit(EndTag t)
        {
            AdjustHtmlElementPosition(t);
        }

        public override void Visit(Comment c)
        {
            AdjustHtmlElementPosition(c);
        }

        public override void Visit(Text t)
        {
            AdjustHtmlElementPosition(t);
        }

        public override void Visit(Newline n)
        {
            AdjustHtmlElementPosition(n);
        }

        public override void Visit(Annotation a)
        {
            AdjustHtmlElementPosition(a);
        }

        public override void Visit(TagBlockDecoration bl)
        {
            AdjustHtmlElementPosition(bl);
        }

        private void AdjustHtmlElementPosition(HtmlElement element)
        {
            AdjustFinalLocation(element.StartLocation, element.FinalLocation);
            AdjustStartLocation(element.StartLocation);
            AdjustAttributesPosition(element);
        }

        private void AdjustAttributesPosition(HtmlElement element)
        {
            var attrs = element.GetTag.Attributes;
            foreach (IAttribute attr in attrs) AdjustAttributePosition(attr);
        }

        private void AdjustAttributePosition(IAttribute attribute)
        {
            AdjustStartLocation(attribute.IdLocation);
            AdjustFinalLocation(attribute.ValueStartLocation, attribute.ValueFinalLocation);
            AdjustStartLocation(attribute.ValueStartLocation);
            AdjustStartLocation(attribute.EqualsLocation);
        }

        private void AdjustStartLocation(ILocation startLocation)
        {
            if (startLocation.Line == 1) startLocation.Col += context.StartColumn - 1;
            startLocation.Line += context.StartLine - 1;
        }

        private void AdjustFinalLocation(ILocation startLocation, ILocation finalLocation)
        {
            if (startLocation.Line == 1 && startLocation.Line == finalLocation.Line)
                finalLocation.Col = context.StartColumn + finalLocation.Col - 1;
            finalLocation.Line += context.StartLine - 1;
        }
    }
}
