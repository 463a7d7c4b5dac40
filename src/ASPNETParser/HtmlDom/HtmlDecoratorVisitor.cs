/*
 * Decorates each tag block after the base visit: a "decs" block placed at the front of its body
 * holds attribute positions, attribute validation results, the tag's source position and its
 * original names. Extra markers are added for artificially opened, artificially closed and
 * illegally inline-closed tags. Artificially opened and closed blocks are visited through a plain
 * TagBlock that shares their tags and body, while the decorations land on the original object.
 * Because attribute validation rewrites the tag's attributes and may prepend an unknown-attributes
 * block, decorating changes the tree as well as annotating it.
 */
using ParserCommon;
using ASPNETParser.AttributeParser;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser.HtmlDom
{
    public class HtmlDecoratorVisitor : HtmlVisitor
    {
        /// <summary>
        /// One validator serves every tag; each validation call builds its own state, so nothing
        /// carries over between tags.
        /// </summary>
        private readonly AttributeListValidatorHtml validator = new AttributeListValidatorHtml();
        public override void Visit(TagBlockArtificiallyOpened t)
        {
            base.Visit(new TagBlock(t.StartTag, t.ClosingTag, t.Body));
            // The closing tag's position is moved onto the opening tag, and the closing tag gets
            // fresh Locations. This runs before Decorate, so the position decoration reports the
            // closing tag's place in its initial fields.
            t.StartTag.StartLocation = t.ClosingTag.StartLocation;
            t.StartTag.FinalLocation = t.ClosingTag.FinalLocation;
            t.ClosingTag.StartLocation = new Location();
            t.ClosingTag.FinalLocation = new Location();
            Decorate(t, new ElementSequence());
            // The rename happens after decorating, so the original-name check sees the name from
            // before it. This path does not call RenameToUnknown or RenameToAspControl.
            ParserUtilities.RenameTag(t, "NonOpenedTag", Globals.NS_DICTIONARY["NonOpenedTag"]);
        }

        public override void Visit(TagBlockArtificiallyClosed t)
        {
            ElementSequence additionalDecorations = new ElementSequence();
            // Decorate appends the extra decorations after the collected ones, so this marker
            // comes late in the decs block.
            additionalDecorations.Add(new TagBlockDecoration("NonClosedTagDecoration"));
            VisitTagBlock(new TagBlock(t.StartTag, t.ClosingTag, t.Body), t, additionalDecorations);
        }

        public override void Visit(TagBlock t)
        {
            VisitTagBlock(t, t, new ElementSequence());
        }

        public void VisitTagBlock(TagBlock blockToVisit, TagBlock blockToDecorate, ElementSequence AdditionalDecorations)
        {
            base.Visit(blockToVisit);
            // Decorating comes after the base visit and before the renames, so the name check in
            // collectDecorations sees the tag name from before RenameToUnknown and
            // RenameToAspControl.
            Decorate(blockToDecorate, AdditionalDecorations);
            blockToDecorate.RenameToUnknown();
            blockToDecorate.RenameToAspControl();
        }

        private void Decorate(TagBlock t, ElementSequence AdditionalDecorations)
        {
            ElementSequence decorations = new ElementSequence();
            TagBlockDecoration blockDecoration = new TagBlockDecoration("decs", new AttributeList(), decorations);
            // The decs block is prepended before collectDecorations runs. Validation may then
            // prepend the unknown-attributes block, which leaves that block first in the body and
            // decs second. Within decs the order is: collected decorations, then the extras, then
            // IllegalInlineClosingDecoration for an illegally closed tag.
            t.Body.PrependElement(blockDecoration);
            decorations.AppendElements(collectDecorations(t));
            decorations.AppendElements(AdditionalDecorations);
            if (t.IllegallyClosed)
            {
                decorations.Add(new TagBlockDecoration("IllegalInlineClosingDecoration"));
            }
        }

        private bool RequiresOriginalNameDeco(string tagName)
        {
            return tagName != "Comment";
        }

        private TagBlockDecoration ReDecoratePosition(TagBlockDecoration decoration, ILocation location)
        {
            // A location whose decoration name is "PositionDecoration" returns the input
            // unchanged. Any other name, for example "X", gives an X block wrapping the
            // PositionDecoration.
            IDecoration locationDecoration = location;
            if (locationDecoration.DecorationName == "PositionDecoration")
            {
                return decoration;
            }
            else
            {
                return new TagBlockDecoration(locationDecoration.DecorationName, new AttributeList(), new ElementSequence(decoration));
            }
        }

        private ElementSequence GenerateRemovedPosDeco(TagBlock t)
        {
            ElementSequence decorations = new ElementSequence();
            // Only a Spaces tag carrying the marker attribute gets a
            // RemovedOriginalPositionDecoration. The marker is removed here, and
            // collectDecorations calls this first, so the marker reaches neither the attribute
            // position list nor validation.
            if (t.StartTag.Name == "Spaces" && t.StartTag.Attributes.Contains("GenerateRemovedOriginalPositionDecoration"))
            {
                t.StartTag.Attributes.RemoveAt(t.StartTag.Attributes.FindIndex("GenerateRemovedOriginalPositionDecoration"));
                var decoration = new TagBlockDecoration("RemovedOriginalPositionDecoration");
                var attributes = CreateDecorationPosAttributes(t);
                var posDeco = ReDecoratePosition(new TagBlockDecoration("PositionDecoration", attributes, new ElementSequence()), t.StartTag.StartLocation);
                decoration.Children.Add(posDeco);
                decorations.Add(decoration);
            }
            return decorations;
        }

        public ElementSequence collectDecorations(TagBlock t)
        {
            ElementSequence decorations = new ElementSequence();
            // Order matters here. Marker removal must come before the attribute steps.
            // GetAttributePositionDecoration must run before validation, because validation
            // replaces the attribute list with kept attributes built with fresh Locations; running
            // it first records positions for every original attribute, including rejected and
            // repeated ones.
            ElementSequence removedPosDecorations = GenerateRemovedPosDeco(t);
            
            ElementSequence attributeDecorations = GetAttributePositionDecoration(t);
            decorations.AppendElements(attributeDecorations);

            ElementSequence complaints = validator.ValidateAndGetAttributeDecorations(t);
            decorations.AppendElements(complaints);

            // A marked Spaces tag gets its position only inside RemovedOriginalPositionDecoration.
            // Every other tag gets a top-level PositionDecoration, possibly wrapped by
            // ReDecoratePosition.
            if (removedPosDecorations.Count == 0)
            {
                AttributeList attrList = CreateDecorationPosAttributes(t);
                TagBlock posDeco = ReDecoratePosition(new TagBlockDecoration("PositionDecoration", attrList, new ElementSequence()), t.StartTag.StartLocation);
                decorations.AppendElement(posDeco);
            }
            else
                decorations.AppendElements(removedPosDecorations);

            // Comment tags get no OriginalNameDecoration; all other tags record the original names
            // of both the opening and the closing tag.
            if (RequiresOriginalNameDeco(t.StartTag.TagName))
            {
                var attrList = new AttributeList();
                attrList.AddAttribute(CreateDecorationAttribute(Globals.NAME_ATTR, t.StartTag.OriginalTagName));
                attrList.AddAttribute(CreateDecorationAttribute(Globals.CLOSING_NAME_ATTR, t.ClosingTag.OriginalTagName));
                var originalNameDecoration = new TagBlockDecoration("OriginalNameDecoration", attrList, new ElementSequence());
                decorations.AppendElement(originalNameDecoration);
            }
            return decorations;
        }

        private ElementSequence GetAttributePositionDecoration(TagBlock tagBlock)
        {
            // A tag without attributes yields an empty sequence, so no AttributeInfoDecoration
            // appears. Otherwise one AttributePosition per attribute, in list order, goes inside a
            // single AttributeInfoDecoration.
            int attrCount = tagBlock.StartTag.Attributes.Count;
            if (attrCount == 0)
            {
                return new ElementSequence();
            }

            ElementSequence attrDecos = new ElementSequence(attrCount);
            AttributeList decoAttrs;
            foreach (IAttribute attr in tagBlock.StartTag.Attributes)
            {
                decoAttrs = new AttributeList();
                AddDecorationAttribute(decoAttrs, "id", attr.Name);

                // The int overload drops any -1 coordinate, so a -1 Line or Col leaves just that
                // entry out of the AttributePosition.
                AddDecorationAttribute(decoAttrs, "idLine", attr.IdLocation.Line);
                AddDecorationAttribute(decoAttrs, "idColumn", attr.IdLocation.Col);

                AddDecorationAttribute(decoAttrs, "equalsLine", attr.EqualsLocation.Line);
                AddDecorationAttribute(decoAttrs, "equalsColumn", attr.EqualsLocation.Col);

                AddDecorationAttribute(decoAttrs, "valueStartLine", attr.ValueStartLocation.Line);
                AddDecorationAttribute(decoAttrs, "valueStartColumn", attr.ValueStartLocation.Col);

                AddDecorationAttribute(decoAttrs, "valueEndLine", attr.ValueFinalLocation.Line);
                AddDecorationAttribute(decoAttrs, "valueEndColumn", attr.ValueFinalLocation.Col);

                AddDecorationAttribute(decoAttrs, "quoteKind", attr.AttributeQuoteKind.QuoteKind);
                
                attrDecos.Add(new TagBlockDecoration("AttributePosition", decoAttrs, new ElementSequence()));
            }

            return new ElementSequence(new TagBlockDecoration("AttributeInfoDecoration", new AttributeList(), attrDecos));
        }

        /// <summary>
        /// Builds a block of the same shape that Decorate prepends: named decs, no attributes, and
        /// the given decorations as children.
        /// </summary>
        public TagBlock CreateDecorationElement(ElementSequence decorations)
        {
            return new TagBlockDecoration("decs", new AttributeList(), decorations);
        }

        private static AttributeList CreateDecorationPosAttributes(TagBlock t)
        {
            AttributeList posAttrs = new AttributeList();

            // Initial fields come from the start tag and final fields from the closing tag.
            // Example: a start tag at row 3, column 5 gives initialStartRow 3 and initialStartCol
            // 5.
            AddDecorationAttribute(posAttrs, "initialStartCol", t.StartTag.StartLocation.Col);
            AddDecorationAttribute(posAttrs, "initialStartRow", t.StartTag.StartLocation.Line);
            AddDecorationAttribute(posAttrs, "initialEndCol", t.StartTag.FinalLocation.Col);
            AddDecorationAttribute(posAttrs, "initialEndRow", t.StartTag.FinalLocation.Line);
            AddDecorationAttribute(posAttrs, "finalStartCol", t.ClosingTag.StartLocation.Col);
            AddDecorationAttribute(posAttrs, "finalStartRow", t.ClosingTag.StartLocation.Line);
            AddDecorationAttribute(posAttrs, "finalEndCol", t.ClosingTag.FinalLocation.Col);
            AddDecorationAttribute(posAttrs, "finalEndRow", t.ClosingTag.FinalLocation.Line);
            
            return posAttrs;
        }

        private static void AddDecorationAttribute(AttributeList posAttrs, string attrName, string value)
        {
            posAttrs.AddAttribute(CreateDecorationAttribute(attrName, value));
        }

        private static void AddDecorationAttribute(AttributeList posAttrs, string attrName, int value)
        {
            if (value == -1)
                return;
            posAttrs.AddAttribute(CreateDecorationAttribute(attrName, value));
        }

        private static IAttribute CreateDecorationAttribute(string attrName, object value)
        {
            // Decoration attributes get fresh Locations throughout, and the value is stored as its
            // ToString text, so an int 12 becomes "12".
            return new IdValueAttribute(new IdAttribute(attrName, new Location()), value.ToString(), new Location(), new Location(), new Location());
        }
    }
}
