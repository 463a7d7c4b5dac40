/*
 * Turns the styling carried by a list of nodes into generated CSS classes and rewrites each node
 * to use them. For each node, HTML attributes that map to CSS are merged with its inline style,
 * and inline declarations win. The merged CSS goes to a single style generation session. Table and
 * div nodes can also get extra rules for their cells or child tables. The node then loses its
 * style and mapped attributes and gains the generated class name. Nodes that fail are removed from
 * the caller's list and reported, and all per-node results are merged into one result at the end.
 */
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Core.HtmlAttributesToCss.Styles;
using Zenletia.Aggiorno.HtmlAttributesToCss;
using Zenletia.Aggiorno.HtmlAttributesToCss.Formatters;
using Zenletia.Aggiorno.HtmlAttributesToCss.Styles;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SpecialNodes;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Zenletia.Aggiorno.Transformers
{
    public class StyleExtractor
    {
        private const string ExtractedStyleNameRoot = "ExtractedStyle";
        private readonly XmlDomAspNetDocumentHelper xmlDomHelper;
        /// <summary>
        /// This is the caller's list itself: GenerateStyleDeclaration removes failed nodes from it,
        /// and ExtractStyleAction reads the list afterwards.
        /// </summary>
        private readonly IList<XmlNode> nodes;
        /// <summary>
        /// Obtained once from the service provider, so the styles for every node come from this one
        /// session.
        /// </summary>
        private readonly IStyleGenerationSession styleGenerationSession;
        private StyleMappingsWarningsReporter warningsReporter;
        private MessagingManager messagingManager;

        public StyleExtractor(IList<XmlNode> nodes, XmlNamespaceManager nm, IAggiornoServiceProvider serviceProvider, MessagingManager messagingManager)
        {
            this.nodes = nodes;
            this.warningsReporter = new StyleMappingsWarningsReporter(messagingManager);
            this.messagingManager = messagingManager;
            this.xmlDomHelper = new XmlDomAspNetDocumentHelper(nm);
            this.styleGenerationSession = serviceProvider.GetStyleGenerationSession();
            this.styleGenerationSession.StyleNamePrefix = ExtractedStyleNameRoot;
        }

        /// <summary>
        /// Concatenates the embedded style of the attribute with new styles that are 
        /// extracted from the element.
        /// </summary>
        private static string MergeStyleInformation(string embeddedStyle, StringBuilder generatedStyle)
        {
            // A semicolon is added when the trimmed inline style lacks one, followed by a newline
            // and the cleaned generated text. For example, "color:red" plus a generated
            // "width:10px;" line gives "color:red;", a newline, then "width:10px;". With no inline
            // style, a newline is appended to the generated text before cleaning, so an empty
            // builder yields an empty string.
            string definitiveStyle;

            if (!string.IsNullOrEmpty(embeddedStyle))
            {
                if (!embeddedStyle.Trim().EndsWith(";"))
                {
                    embeddedStyle += ";";
                }
                definitiveStyle = embeddedStyle;
                definitiveStyle += Environment.NewLine; 
                definitiveStyle += CleanStyleString(generatedStyle.ToString());
            }
            else
            {
                generatedStyle.Append(Environment.NewLine);
                definitiveStyle = CleanStyleString(generatedStyle.ToString());
            }

            return definitiveStyle;
        }

        /// <summary>
        /// Each mapped CSS attribute is appended as "{attribute};" on its own line unless the
        /// inline CSS already declares that property, so an inline value always takes precedence
        /// over a mapped one.
        /// </summary>
        private static string MergeMappedAttributesWithEmbeddedCss(IEnumerable<CssAttribute> cssAttributes, string embeddedCss)
        {
            var builder = new StringBuilder();

            foreach (var attribute in cssAttributes)
            {
                if (!StyleAlreadyExists(attribute, embeddedCss))
                {
                    builder.AppendLine(string.Format("{0};", attribute));
                }
            }

            return MergeStyleInformation(embeddedCss, builder);
        }

        /// <summary>
        /// Finds property names in the lowercased CSS that sit at the start or right after a
        /// semicolon, with spaces allowed around them. Each is compared case-insensitively with the
        /// trimmed attribute name. For example, "Color: red; width:5px" yields "color" and "width",
        /// so an attribute named "WIDTH" exists. Null CSS, a null name or blank CSS gives false.
        /// </summary>
        private static bool StyleAlreadyExists(CssAttribute attribute, string styles)
        {
            string input = styles;
            string name = attribute.Name;
            bool exists = false;

            if (input != null && name != null)
            {
                name = name.Trim();
                input = input.Trim().ToLowerInvariant();
                if (input.Length > 0)
                {
                    foreach (Match match in Regex.Matches(input, @"(^|;)[ ]*(?<name>[a-z\-]+)[ ]*:"))
                    {
                        if (string.Compare(match.Groups["name"].Value, name, true) == 0)
                        {
                            exists = true;
                            break;
                        }
                    }
                }
            }

            return exists;
        }

        public TransformationStyleResult GenerateStyleDeclaration()
        {
            // Failed nodes are collected here and removed only after the loop, since nodes is
            // being enumerated inside it.
            var nodesToDelete = new List<XmlNode>();
            var generatedStyleNodes = new List<TransformationStyleResult>();

            foreach (var node in this.nodes)
            {
                generatedStyleNodes.AddRange(SingleNodeGenerateStyleDeclaration(node, nodesToDelete));
            }

            var styleResultCollection = new StyleResultCollection(generatedStyleNodes, string.Empty);

            foreach (XmlNode node in nodesToDelete)
            {
                nodes.Remove(node);
            }

            return styleResultCollection.MergeStyles();
        }

        private IList<TransformationStyleResult> SingleNodeGenerateStyleDeclaration(XmlNode currentNode, ICollection<XmlNode> nodesToDelete)
        {
            //The first element of the pair indicate the style attributes that was transform to CSS successfully, 
            //The second all attributes that have associated a CSS style.
            var mappingHtmlToCss = ExtractHtmlStyleAttributes(currentNode);
            // Only the successfully mapped CSS in First feeds the generated style; the attribute
            // names in Second are stripped from the node later by ModifyNode.
            string embeddedStyle = MergeMappedAttributesWithEmbeddedCss(mappingHtmlToCss.First.CssAttributes, ExtractEmbeddedStyle(currentNode));
            var generatedStyle = new TransformationStyleResult();
            try
            {
                generatedStyle = styleGenerationSession.GenerateStyle(embeddedStyle);

                // Extra selectors are built only when the session produced a style, since they use
                // its class name. When any are built, the result is forced to NewStyle and the
                // rules are appended to its content.
                if (generatedStyle.StyleResult != TransformationStyleResult.StyleResultKind.NoStyle)
                {
                    var additionalSelectors = new StringBuilder();
                    
                    CreateAdditionalSelectors(currentNode, generatedStyle.ClassName, additionalSelectors);

                    if (additionalSelectors.Length > 0)
                    {
                        generatedStyle.StyleResult = TransformationStyleResult.StyleResultKind.NewStyle;
                        generatedStyle.StyleContent += Environment.NewLine + additionalSelectors;
                    }
                }

                ModifyNode(currentNode, generatedStyle.ClassName, mappingHtmlToCss.Second);
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException from generation or node rewriting queues the node
                // for removal and reports it. If GenerateStyle threw, the default-constructed
                // result is still returned.
                nodesToDelete.Add(currentNode);
                ReportExtractStyleErrorMessage(currentNode, currentNode);
            }

            return new List<TransformationStyleResult> { generatedStyle };
        }

        private void ReportExtractStyleErrorMessage(XmlNode currentNode, XmlNode nodeBeingProcessed)
        {
            this.ReportErrorMessage(nodeBeingProcessed, "StyleCouldNotBeExtracted", currentNode.LocalName);
        }

        private void ReportErrorMessage(XmlNode nodeBeingProcessed, string errorMessageKey, params string[] messageArguments)
        {
            // Reports nothing when the node has no position decoration; otherwise the message is
            // placed at the initialStartRow and initialStartCol values stored on it.
            var xmlElement = (XmlElement)this.xmlDomHelper.GetPositionDecoration(nodeBeingProcessed);
            if (xmlElement != null)
            {
                int row = Convert.ToInt32(xmlElement.Attributes["initialStartRow"].Value);
                int col = Convert.ToInt32(xmlElement.Attributes["initialStartCol"].Value);
                this.messagingManager.WriteFormattedUserMessage(row, col, errorMessageKey, messageArguments);
            }
        }

        private static string CleanStyleString(string extractedStyle)
        {
            // Collapses doubled CRLF pairs in one non-overlapping pass, so three in a row become
            // two. It then drops one leading semicolon and returns empty text when only line
            // breaks remain.
            extractedStyle = extractedStyle.Replace("\r\n\r\n", "\r\n");
            if (extractedStyle.StartsWith(";"))
            {
                extractedStyle = extractedStyle.Substring(1);
            }

            if (string.IsNullOrEmpty(extractedStyle.Trim('\r', '\n')))
            {
                extractedStyle = string.Empty;
            }

            return extractedStyle;
        }

        private void CreateAdditionalSelectors(XmlNode tagNode, string className, StringBuilder generatedStyleBuilder)
        {
            string cssStyle = string.Empty;
            
            ICssAttributeValueFormatter measureFormatter = new MeasuredAttributesFormatter();

            if (tagNode.Attributes != null)
            {
                // Only tags named exactly "table" or "div" get extra rules; any rule is appended
                // after a space and followed by a newline.
                switch (tagNode.Name)
                {
                    case "table":
                        cssStyle = AddAddtionalSelectorsForTableAttributes(tagNode, className, cssStyle, measureFormatter);
                        break;
                    case "div":
                        cssStyle = this.AddAdditionalSelectorsForDivAttributes(tagNode, className, cssStyle); 
                        break;
                }
            }

            if (!string.IsNullOrEmpty(cssStyle))
            {
                generatedStyleBuilder.Append(" " + cssStyle + Environment.NewLine);
            }
        }

        private string AddAdditionalSelectorsForDivAttributes(XmlNode tagNode, string className, string result)
        {
            var align = xmlDomHelper.GetElementAttributeValue(tagNode, "align");

            // A rule is made only when align is set and the div has a direct child table, matched
            // by local name. "center" gives the table auto margins on both sides. "right" gives
            // margin-left auto and margin-right 0px and also reports
            // AttributeMappingWithDifferentBehavior. Any other value leaves result unchanged.
            if (align != null && tagNode.SelectSingleNode("./*[local-name()='table']") != null)
            {
                align = align.Trim();
                if (string.Compare(align, "center", true) == 0)
                {
                    result = string.Format(".{0} > table {{{1}margin-left:auto;{1}margin-right:auto;{1}}}{1}", className, Environment.NewLine);
                }
                else if (string.Compare(align, "right", true) == 0)
                {
                    result = string.Format(".{0} > table {{{1}margin-left:auto;{1}margin-right:0px;{1}}}{1}", className, Environment.NewLine);
                    this.ReportErrorMessage(tagNode, "AttributeMappingWithDifferentBehavior", "right", "div");
                }
            }

            return result;
        }

        private static string AddAddtionalSelectorsForTableAttributes(XmlNode tagNode, 
            string className, 
            string result, 
            ICssAttributeValueFormatter measureFormatter)
        {
            var borderAttribute = tagNode.Attributes["border"];
            var cellPaddingAttribute = tagNode.Attributes["cellpadding"];
            // bordercolor is read from the value of an unknownAttribute child named bordercolor
            // inside unknownAttributes, not from a plain attribute.
            var borderColorAttribute = (XmlAttribute)tagNode.SelectSingleNode("*[name(.) = 'unknownAttributes']/*[name(.) = 'unknownAttribute' and @name='bordercolor']/@value");
            var borderBuilder = new StringBuilder();

            if (borderAttribute != null || borderColorAttribute != null)
            {
                // A missing color defaults to gray. The width is empty when only bordercolor
                // exists, 1px for the @@@@AISNullValue marker, and the formatted value otherwise,
                // and a space always follows it. For example, bordercolor="red" alone gives
                // "border: inset  red;" with two spaces.
                string borderColorValue = borderColorAttribute == null ? "gray" : borderColorAttribute.Value;
                //Use Default value.
                string borderWitdhValue = (borderAttribute == null ? "" : 
                    (borderAttribute.Value == "@@@@AISNullValue" ? "1px" :
                    measureFormatter.Format(borderAttribute.Value))) + " ";

                borderBuilder.AppendLine(string.Format("border: inset {0}{1};", borderWitdhValue, borderColorValue));
            }

            if (cellPaddingAttribute != null)
            {
                borderBuilder.AppendLine(string.Format("{0}: {1};", "padding", measureFormatter.Format(cellPaddingAttribute.Value)));
            }

            if (borderBuilder.Length > 0)
            {
                // The rules target th and td under the class rather than the table itself, and
                // they are emitted only when border, bordercolor or cellpadding was found.
                result = string.Format(".{0} th, .{0} td {{\n{1}}}", className, borderBuilder);
            }

            return result;
        }

        private static string ExtractEmbeddedStyle(XmlNode node)
        {
            // Both a missing style attribute and the @@@@AISNullValue marker become empty, so
            // MergeStyleInformation sees no inline style.
            var style = ExtractStyleUtils.GetAttribute("style", node) ?? string.Empty;

            return style != "@@@@AISNullValue" ? style : string.Empty;
        }

        private Pair<MapResult, IList<string>> ExtractHtmlStyleAttributes(XmlNode node)
        {
            // A new mapper per node collects the MapResult. Each attribute it maps is listed for
            // removal, and so is a class attribute holding @@@@AISNullValue. Warnings are reported
            // once per node after all its attributes are seen. A node without attributes yields an
            // empty removal list.
            var mapper = new HtmlToCssStyleMapper();
            var removableStyleAttributes = new List<string>();

            if (node.Attributes != null)
            {
                foreach (var attribute in ExtractStyleUtils.GetAttributes(node))
                {
                    if (mapper.Map(node.Name, attribute.Key, attribute.Value) || IsEmptyClassAttribute(attribute))
                    {
                        removableStyleAttributes.Add(attribute.Key);
                    }
                }

                this.warningsReporter.ReportMapWarnings(mapper.MapResult, node);
            }

            return new Pair<MapResult, IList<string>>(mapper.MapResult, removableStyleAttributes);
        }

        private static bool IsEmptyClassAttribute(KeyValuePair<string, string> attribute)
        {
            return attribute.Key == "class" && attribute.Value == "@@@@AISNullValue";
        }

        private static void ModifyNode(XmlNode node, string className, IEnumerable<string> removedAttributeNames)
        {
            if (node.Attributes != null)
            {
                RemoveExtractedAttributes(node, removedAttributeNames);
                // Because an @@@@AISNullValue class attribute was already removed, existingClasses
                // is null for it and the class becomes just className rather than the marker
                // followed by the name. For example, class="a" with className X gives "a X".
                var existingClasses = ExtractStyleUtils.GetAttribute("class", node);
                var newAttributeValue = (existingClasses == null) ? className : string.Format("{0} {1}", existingClasses, className);

                ExtractStyleUtils.SetAttribute("class", newAttributeValue, node);
            }
        }

        private static void RemoveExtractedAttributes(XmlNode node, IEnumerable<string> removedAttributeNames)
        {
            // The style attribute is always removed, since its declarations were folded into the
            // generated style.
            ExtractStyleUtils.RemoveAttribute(node, "style");

            foreach (var extractedAttribute in removedAttributeNames)
            {
                ExtractStyleUtils.RemoveAttribute(node, extractedAttribute);
            }
        }
    }


}
