/*
 * Sorts the attributes on a tag block's start tag into those that stay on the tag and those moved
 * into an unknown-attributes child block, and reports at most one malformation decoration for
 * badly quoted attributes. ValidateAndGetAttributeDecorations creates the per-call state, bundles
 * it in an AttributeContext and runs processAttribute for each attribute in source order. Only
 * after that loop does SetAttributes swap the tag's attributes and insert the unknown block. The
 * tag block is changed in place, and the returned sequence carries only the decorations.
 */
using System;
namespace ASPNETParser.AttributeParser
{
    public class AttributeListValidatorHtml
    {
        /// <summary>
        /// Value written to the "reason" attribute of the AttributeMalformation decoration.
        /// </summary>
        public const string DEQUOTED_ATTRIBUTE = "dequoted";

        /// <summary>
        /// After the call, root's start tag carries only the kept attributes, and the rejected ones
        /// sit in a block at the front of its body. The returned sequence is empty when every
        /// attribute is properly quoted and otherwise holds one decoration.
        /// </summary>
        public HtmlDom.HtmlStructure.ElementSequence ValidateAndGetAttributeDecorations(HtmlDom.HtmlStructure.TagBlock root)
        {
            // Built up front even if nothing gets rejected; SetAttributes inserts it only when it
            // has gained children.
            HtmlDom.HtmlStructure.TagBlock unknownAttributesNode = new HtmlDom.HtmlStructure.TagBlock(new HtmlDom.HtmlStructure.Tag(ParserCommon.Globals.UNKNOWN_ATTRIBUTES_TAG, ParserCommon.Globals.NS_DICTIONARY[ParserCommon.Globals.UNKNOWN_ATTRIBUTES_TAG]));

            System.Collections.Generic.HashSet<string> processedAttributes = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
            HtmlDom.HtmlStructure.Attributes.AttributeList knownAttributes = new HtmlDom.HtmlStructure.Attributes.AttributeList();
            HtmlDom.HtmlStructure.ElementSequence decorations = new HtmlDom.HtmlStructure.ElementSequence();
            // All five objects are shared through the context, so processAttribute fills the same
            // set, list, block and sequence that this method reads afterwards.
            AttributeContext attrContext = new AttributeContext(root, processedAttributes, knownAttributes, unknownAttributesNode, decorations);
            foreach (var attribute in root.StartTag.Attributes)
            {
                processAttribute(attribute, attrContext);
            }
            // Runs after the loop, so the list being enumerated is not replaced while attributes
            // are still being classified.
            SetAttributes(root, knownAttributes, unknownAttributesNode);

            return decorations;
        }

        /// <summary>
        /// Carries the state of one validation call into processAttribute; the properties only
        /// store and return references, so writes through them reach the collections the caller
        /// created.
        /// </summary>
        protected class AttributeContext
        {
            private HtmlDom.HtmlStructure.TagBlock root;

            private System.Collections.Generic.ICollection<string> processed;

            private HtmlDom.HtmlStructure.Attributes.AttributeList known;

            private HtmlDom.HtmlStructure.TagBlock unknown;

            private HtmlDom.HtmlStructure.ElementSequence decorations;

            internal AttributeContext(HtmlDom.HtmlStructure.TagBlock newRoot, 
                    System.Collections.Generic.ICollection<string> newProcessed, 
                    HtmlDom.HtmlStructure.Attributes.AttributeList newKnown, 
                    HtmlDom.HtmlStructure.TagBlock newUnknown, 
                    HtmlDom.HtmlStructure.ElementSequence newDecorations)
            {
                this.Root = newRoot;
                this.Processed = newProcessed;
                this.Known = newKnown;
                this.Unknown = newUnknown;
                this.Decorations = newDecorations;
            }

            public HtmlDom.HtmlStructure.TagBlock Root
            {
                get
                {
                    return root;
                }

                set
                {
                    root = value;
                }
            }

            public System.Collections.Generic.ICollection<string> Processed
            {
                get
                {
                    return processed;
                }

                set
                {
                    processed = value;
                }
            }

            public HtmlDom.HtmlStructure.Attributes.AttributeList Known
            {
                get
                {
                    return known;
                }

                set
                {
                    known = value;
                }
            }

            public HtmlDom.HtmlStructure.TagBlock Unknown
            {
                get
                {
                    return unknown;
                }

                set
                {
                    unknown = value;
                }
            }

            public HtmlDom.HtmlStructure.ElementSequence Decorations
            {
                get
                {
                    return decorations;
                }

                set
                {
                    decorations = value;
                }
            }
        }

        /// <summary>
        /// Replaces the whole attribute list with the kept ones. The unknown block is prepended
        /// only when it has at least one child, so a tag whose attributes were all kept gets no
        /// empty block.
        /// </summary>
        private static void SetAttributes(HtmlDom.HtmlStructure.TagBlock root, 
                        HtmlDom.HtmlStructure.Attributes.AttributeList known, 
                        HtmlDom.HtmlStructure.TagBlock unknown)
        {
            root.StartTag.Attributes = known;
            if (unknown.Body.Elements.Count > 0)
            {
                root.Body.PrependElement(unknown);
            }
        }

        private static void processAttribute(
                HtmlDom.HtmlStructure.Attributes.IAttribute attribute, 
                AttributeContext context)
        {
            string name = attribute.Name;
            string value =
                HtmlDom.ParserUtilities.GetAttributeValueAccordingToTag(
                    context.Root.StartTag.TagName, attribute);
            // A repeated name, in any case, goes to the unknown block even when it is valid, so
            // only the first occurrence is kept on the tag.
            if (!context.Processed.Contains(name)
                && AttributeValidator.isValidAttibuteForElement(
                    context.Root.StartTag.TagName, name))
            {
                context.Known.AddAttribute(name, value);
            }
            else
            {
                addUnknownAttribbute(name, value, context.Unknown);
            }
            // Runs for kept and rejected attributes alike, so a badly quoted repeated attribute
            // still triggers the decoration.
            AddAttributeMalformationDecoration(attribute, context.Decorations);
            // The name is recorded only after the check, so a first occurrence is judged on
            // validity alone; recording it before the check would send every attribute to the
            // unknown block.
            context.Processed.Add(name);
        }

        private static void AddAttributeMalformationDecoration(HtmlDom.HtmlStructure.Attributes.IAttribute attribute, HtmlDom.HtmlStructure.ElementSequence decorations)
        {
            if (attribute.IsProperlyQuoted())
            {
                return;
            }
            // Only the first badly quoted attribute produces a decoration. Example: a tag with
            // three unquoted attributes yields a single AttributeMalformation with reason
            // dequoted.
            if (decorations.Size() > 0)
            {
                return;
            }

            var attributes = new HtmlDom.HtmlStructure.Attributes.AttributeList();
            attributes.AddAttribute("reason", DEQUOTED_ATTRIBUTE);
            HtmlDom.HtmlStructure.TagBlock decoration = new HtmlDom.HtmlStructure.TagBlockDecoration("AttributeMalformation", attributes, new HtmlDom.HtmlStructure.ElementSequence());
            decorations.AppendElement(decoration);
        }
        
        /// <summary>
        /// Adds one child block per rejected attribute, carrying its name and the value computed in
        /// processAttribute; appending keeps the children in the order the attributes had on the
        /// tag.
        /// </summary>
        private static void addUnknownAttribbute(
                string attrName, 
                string attrValue, 
                HtmlDom.HtmlStructure.TagBlock unknownAttributesNode)
        {
            HtmlDom.HtmlStructure.TagBlock unknownAttribute =
                new HtmlDom.HtmlStructure.TagBlock(new HtmlDom.HtmlStructure.Tag(ParserCommon.Globals.UNKNOWN_ATTRIBUTE_TAG, ParserCommon.Globals.NS_DICTIONARY[ParserCommon.Globals.UNKNOWN_ATTRIBUTE_TAG]));
            unknownAttribute.StartTag.Attributes.AddAttribute("name", attrName);
            unknownAttribute.StartTag.Attributes.AddAttribute("value", attrValue);
            unknownAttributesNode.Body.AppendElement(unknownAttribute);
        }
    }
}
