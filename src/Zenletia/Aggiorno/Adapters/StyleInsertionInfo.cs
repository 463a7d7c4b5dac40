/*
 * Parses ASP.NET markup tolerantly into XML and works out where a style block and a stylesheet
 * reference could be inserted, as line and column positions taken from the position decorations
 * attached to elements. Analyze fills a fresh instance. It notes content pages, user controls and
 * the html and head elements, then takes the positions from the last style element in head, from
 * the head element itself, or from the html opening tag. It also records whether head already
 * refers to the styles file. The two template methods then build the text to insert from the flags
 * Analyze left behind.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Schemas;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.Core.Common.Utils;
using ASPNETParser;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Adapters
{
    public class StyleInsertionInfo
    {
        /// <summary>
        /// A value of -1 in any of these four position fields means nothing can be placed there,
        /// and the matching getter throws InvalidOperationException instead of returning it;
        /// Analyze sets all four to -1 when there is no html element.
        /// </summary>
        private int inlineStyleLine;
        private int inlineStyleColumn;
        private int linkedStyleReferenceLine;
        private int linkedStyleReferenceColumn;

        private bool isContentPage;
        private bool isUserControl;

        private bool hasHtmlTag;
        private bool hasHeadTag;
        private bool hasExistingStyleNode;
        /// <summary>
        /// Set only by LookForSyrinexStyleFileReference, which runs only when head exists, so it
        /// stays false otherwise; it is exposed as ContainsReferenceToAggiornoCss.
        /// </summary>
        private bool containsReferenceToSyrinexCss;
        private string stylesFilename;

        /// <summary>
        /// Example: a page whose page directive has MasterPageFile gives false even when it has an
        /// html element.
        /// </summary>
        public bool InlineStyleCouldBeAdded
        {
            get
            {
                return (!IsContentPage) && (!IsUserControl) && (HasHtmlTag);
            }
        }

        public int LinkedStyleReferenceLine
        {
            get
            {
                if (linkedStyleReferenceLine == -1)
                    throw new InvalidOperationException("Stylesheet link could not be added to this file");
                return linkedStyleReferenceLine;
            }
        }

        public int LinkedStyleReferenceColumn
        {
            get
            {
                if (linkedStyleReferenceColumn == -1)
                    throw new InvalidOperationException("Stylesheet link could not be added to this file");
                return linkedStyleReferenceColumn;
            }
        }

        public bool HasExistingStyleNode
        {
            get { return hasExistingStyleNode; }
            set { hasExistingStyleNode = value; }
        }

        public bool HasHtmlTag
        {
            get { return hasHtmlTag; }
        }

        public bool HasHeadTag
        {
            get { return hasHeadTag; }
            set { hasHeadTag = value; }
        }

        public int InlineStyleInsertionLine
        {
            get
            {
                if (inlineStyleLine == -1)
                    throw new InvalidOperationException("Inline style could not be added to this file");

                return inlineStyleLine;
            }
        }

        public int InlineStyleInsertionColumn
        {
            get
            {
                if (inlineStyleColumn == -1)
                    throw new InvalidOperationException("Inline style could not be added to this file");

                return inlineStyleColumn;
            }
        }

        public bool IsUserControl
        {
            get { return isUserControl; }
        }

        public bool IsContentPage
        {
            get { return isContentPage; }
        }

        public bool ContainsReferenceToAggiornoCss
        {
            get { return containsReferenceToSyrinexCss; }
        }

        /// <summary>
        /// Private, so instances come only from Analyze; the element registrations run on every
        /// construction, before the parse and the PositionDecoration reads that follow.
        /// </summary>
        private StyleInsertionInfo()
        {
            XHtml.ReadCodeReg.RegisterElements();
            AspNet.ReadCodeReg.RegisterElements();
            Decorations.ReadCodeReg.RegisterElements();
        }

        public static StyleInsertionInfo Analyze(string fileContents, MessagingManager messagingManager)
        {
            return Analyze(fileContents, "Aggiorno.css", messagingManager);
        }

        /// <summary>
        /// Only directives and an html element that are direct children of the root's content node
        /// are considered; the aspns and xht prefixes come from the namespace manager built on the
        /// parsed document.
        /// </summary>
        public static StyleInsertionInfo Analyze(string fileContents, string stylesFilename, MessagingManager messagingManager)
        {
            var result = new StyleInsertionInfo();
            result.stylesFilename = stylesFilename;
            using (var ms = IOUtils.StringToUTF8Stream(fileContents))
            {
                XmlDocument xmldocument = ParserTolerantFunctions.ParseASPToXml(ms, String.Empty, messagingManager);
                XmlNamespaceManager nsmgr = NSManagerFactory.CreateAggiornoSchemasNSManager(xmldocument.NameTable);

                result.isContentPage = xmldocument.SelectSingleNode("/aspns:aspNetElement/aspns:content/aspns:aspNetPageDirective[@MasterPageFile]", nsmgr) != null;
                result.isUserControl = xmldocument.SelectSingleNode("/aspns:aspNetElement/aspns:content/aspns:aspNetControlDirective", nsmgr) != null;

                var htmlElement = (XmlElement)xmldocument.SelectSingleNode("/aspns:aspNetElement/aspns:content/xht:html", nsmgr);

                if (htmlElement != null)
                {
                    result.hasHtmlTag = true;

                    var htmlHeadElem = (XmlElement)htmlElement.SelectSingleNode("./xht:head", nsmgr);
                    if (htmlHeadElem != null)
                    {
                        ProcessHeadTag(result, nsmgr, htmlHeadElem);
                    }
                    else
                    {
                        result.hasHeadTag = false;
                        //If we dont find a head element at least we can try to put the style info at this 
                        //level given that no style element exist
                        var decsNode = (XmlElement)htmlElement.SelectSingleNode("./xht:decs/xht:PositionDecoration", nsmgr);
                        if (decsNode == null)
                            throw new InvalidDataException("Could not find position information for head node");

                        var decoration = (PositionDecoration)PositionDecoration.ReadFrom(decsNode);
                        //We use the initial end so that we match the opening tag of the HTML node and 
                        //in this way we allow user specified head tag to be closed (thus starting a 
                        //new style element, etc)
                        result.inlineStyleColumn = decoration.InitialEndCol + 1;
                        result.inlineStyleLine = decoration.InitialEndRow;

                        result.linkedStyleReferenceColumn = result.inlineStyleColumn;
                        result.linkedStyleReferenceLine = result.inlineStyleLine;
                    }
                }
                else
                {
                    // Without html nothing can be placed, so all positions are -1 and
                    // InlineStyleCouldBeAdded is false.
                    result.inlineStyleLine = -1;
                    result.inlineStyleColumn = -1;
                    result.linkedStyleReferenceColumn = result.inlineStyleColumn;
                    result.linkedStyleReferenceLine = result.inlineStyleLine;
                    result.hasHtmlTag = false;
                    result.hasHeadTag = false;
                }
            }
            return result;
        }

        /// <summary>
        /// The styles file reference is recorded first, and then the last style element decides the
        /// positions. When that element has a final start, new rules go at its final start with no
        /// new style tags, and the reference goes one column past its final end. A -1 there makes
        /// the element count as absent, so the head element decides instead.
        /// </summary>
        private static void ProcessHeadTag(StyleInsertionInfo result, XmlNamespaceManager namespaceManager, XmlElement headElement)
        {
            result.hasHeadTag = true;
            LookForSyrinexStyleFileReference(headElement, result, namespaceManager);
            var styleElement = (XmlElement)headElement.SelectSingleNode("./xht:style[last()]", namespaceManager);
            if (styleElement != null)
            {
                result.hasExistingStyleNode = true;
                var styleDecsNode = (XmlElement)styleElement.SelectSingleNode("./xht:decs/xht:PositionDecoration", namespaceManager);
                if (styleDecsNode == null)
                    throw new InvalidDataException("Could not find position information for style node");

                var styleDecoration = (PositionDecoration)PositionDecoration.ReadFrom(styleDecsNode);

                if (styleDecoration.FinalStartCol != -1 && styleDecoration.FinalStartRow != -1)
                {
                    result.inlineStyleColumn = styleDecoration.FinalStartCol;
                    result.inlineStyleLine = styleDecoration.FinalStartRow;

                    result.linkedStyleReferenceColumn = styleDecoration.FinalEndCol + 1;
                    result.linkedStyleReferenceLine = styleDecoration.FinalEndRow;
                }
                else
                {
                    result.hasExistingStyleNode = false;
                    CollectDataFromHeadTag(result, namespaceManager, headElement);
                }
            }
            else
            {
                CollectDataFromHeadTag(result, namespaceManager, headElement);
            }
        }


        private static void LookForSyrinexStyleFileReference(XmlElement headElement, StyleInsertionInfo result, XmlNamespaceManager namespaceManager)
        {
            var stylesFileName = result.stylesFilename;
            bool containsReference = false;
            var links = headElement.SelectNodes("./xht:link", namespaceManager);
            foreach (XmlElement link in links)
            {
                if (link.Attributes["href"] != null && link.Attributes["href"].Value.Contains(stylesFileName))
                {
                    containsReference = true;
                    break;
                }
            }

            if (!containsReference)
            {
                var styleElements = headElement.SelectNodes("./xht:style", namespaceManager);
                foreach (XmlElement styleElement in styleElements)
                {
                    containsReference = SearchForFileReferenceInStyleText(stylesFileName, styleElement);
                    if (containsReference)
                        break;
                }
            }
            result.containsReferenceToSyrinexCss = containsReference;
        }

        /// <summary>
        /// Only import nodes that are direct children of the parsed CSS root count, and only those
        /// whose type is uri. The string is trimmed of quotes and spaces and compared with the file
        /// name ignoring case, so "aggiorno.css" matches Aggiorno.css. A CssParser.FatalError
        /// counts as no reference, and the caller moves on to the next style element.
        /// </summary>
        private static bool SearchForFileReferenceInStyleText(string stylesFileName, XmlElement styleElement)
        {
            bool containsReference = false;
            try
            {
                var cssDoc = CSSParser.CSSParserFunctions.ParseCSStoXmlDocument(styleElement.InnerText);
                var importElems = cssDoc.SelectNodes("/*/*[name()='import']");
                foreach (XmlNode importElem in importElems)
                {
                    string importString = GetStringAttributeValue("import_string", importElem);
                    importString = importString.Trim('"', '\'', ' ');
                    string importStringType = GetStringAttributeValue("import_string_type", importElem);
                    if (string.Compare(importStringType, "uri", true, System.Globalization.CultureInfo.CurrentCulture) == 0 &&
                        string.Compare(importString, stylesFileName, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                    {
                        containsReference = true;
                        break;
                    }
                }
            }
            catch (CssParser.FatalError)
            {
                containsReference = false;
            }
            return containsReference;
        }

        /// <summary>
        /// Returns an empty string for a null node or a missing attribute, so the Trim and Compare
        /// calls in the caller do not get null.
        /// </summary>
        private static string GetStringAttributeValue(string attributeName, XmlNode node)
        {
            if (node != null)
            {
                return node.Attributes[attributeName] == null ? string.Empty : node.Attributes[attributeName].Value;
            }
            return string.Empty;
        }


        /// <summary>
        /// Uses the head's final start when FinalStartCol is not -1, and otherwise the column just
        /// past the head opening tag. The reference goes at the same spot, and hasExistingStyleNode
        /// is cleared so the template adds its own style tags.
        /// </summary>
        private static void CollectDataFromHeadTag(StyleInsertionInfo result, XmlNamespaceManager namespaceManager, XmlElement headElement)
        {
            var headDecsNode = (XmlElement)headElement.SelectSingleNode("./xht:decs/xht:PositionDecoration", namespaceManager);
            if (headDecsNode == null)
                throw new InvalidDataException("Could not find position information for head node");

            var headDecoration = (PositionDecoration)PositionDecoration.ReadFrom(headDecsNode);

            if (headDecoration.FinalStartCol != -1 && headDecoration.FinalStartCol != -1)
            {
                result.inlineStyleColumn = headDecoration.FinalStartCol;
                result.inlineStyleLine = headDecoration.FinalStartRow;
            }
            else
            {
                result.inlineStyleColumn = headDecoration.InitialEndCol + 1;
                result.inlineStyleLine = headDecoration.InitialEndRow;
            }

            result.linkedStyleReferenceColumn = result.inlineStyleColumn;
            result.linkedStyleReferenceLine = result.inlineStyleLine;

            result.hasExistingStyleNode = false;
        }

        /// <summary>
        /// Returns a string.Format template whose {0} takes the style rules. Example: with html but
        /// no head, the result is a newline, &lt;head&gt;, a newline, the style opening tag, a
        /// newline, {0}, &lt;/style&gt;, a newline, a blank line, &lt;/head&gt; and a newline. With
        /// an existing style element only {0} is left, since the rules go inside that element.
        /// </summary>
        public string CreateStringTemplateForInlineStyleInsertion()
        {
            string result;
            if (HasHtmlTag)
            {
                var builder = new StringBuilder();

                if (!HasHeadTag)
                {
                    builder.Append(Environment.NewLine);
                    builder.Append("<head>");
                    builder.Append(Environment.NewLine);
                }

                //If we know an style element already exist just put our comments at the top
                if (!hasExistingStyleNode)
                {
                    builder.Append("<style type=\"text/css\">");
                    builder.Append(Environment.NewLine);
                }

                builder.Append("{0}");

                if (!hasExistingStyleNode)
                {
                    builder.Append("</style>");
                    builder.Append(Environment.NewLine);
                }

                if (!HasHeadTag)
                {
                    builder.Append(Environment.NewLine);
                    builder.Append("</head>");
                    builder.Append(Environment.NewLine);
                }

                result = builder.ToString();
            }
            else
            {
                throw new InvalidOperationException("Template could not be generated for documents without HTML element");
            }

            return result;
        }

        internal string CreateStringForStyleReference()
        {
            var builder = new StringBuilder();

            if (!HasHeadTag)
            {
                builder.Append(Environment.NewLine);
                builder.Append("<head>");
                builder.Append(Environment.NewLine);
            }

            // {1} is the newline placed before the element, and {0} is the styles file name.
            builder.Append(string.Format("{1}<style type=\"text/css\">@import url(\"{0}\");</style>", stylesFilename, Environment.NewLine));

            if (!HasHeadTag)
            {
                builder.Append(Environment.NewLine);
                builder.Append("</head>");
                builder.Append(Environment.NewLine);
            }

            return builder.ToString();
        }
    }
}
