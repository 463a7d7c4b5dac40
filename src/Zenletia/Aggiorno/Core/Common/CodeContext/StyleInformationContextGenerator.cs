/*
 * Parses a markup document into an XML tree and records its element ids. It finds the element that
 * begins the selected line and column range. It gathers CSS rulesets from an optional external
 * stream, the `style` and stylesheet `link` elements in `head`, and any `@import` targets, adding
 * class names and `#` ids from that CSS. `GenerateContext` drives the work: `CollectRequiredData`
 * must run first because it fills `currentSelectedNode` and `styleContexts`, which the getters
 * then return. The `ids` and `classes` lists are never cleared, so repeated calls on one instance
 * keep adding to them before they go into the symbol table.
 */
using System;
using System.Collections.Generic;

using System.Text;

using System.Xml;
using System.IO;

using Zenletia.Aggiorno.CSS;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using Zenletia.Aggiorno.Core.Common.Schemas;
using Zenletia.Aggiorno.Core.Common.GlobalState;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.Core.Common.Utils;

using ASPNETParser;

namespace Zenletia.Aggiorno.Core.Common.CodeContext {
    public class StyleInformationContextGenerator : IContextGenerator {

        #region Properties

        private readonly FileInfo processingUnitInformation;
        /// <summary>
        /// The three range bounds are stored one higher than the constructor arguments, so they
        /// compare directly with the row and column attributes of position decorations in
        /// `LocateSelectedNode`; a start line of 4 is stored as 5.
        /// </summary>
        private readonly int initialLineNumber;
        private readonly int initialColumnNumber;

        private readonly int finalLineNumber;

        private readonly string documentContent;

        /// <summary>
        /// Set on each `GenerateContext` call; null means there is no external stylesheet to read.
        /// </summary>
        private Stream externalCssFile;
        private string externalCssFileName = string.Empty;

        /// <summary>
        /// Filled from HTML `id` attributes and from `#` selectors in every parsed stylesheet;
        /// duplicates are kept.
        /// </summary>
        private readonly List<string> ids;
        private readonly List<string> classes;
        #endregion

        #region Constructors

        /// <summary>
        /// Only records the file location, source text and range here; nothing is parsed until
        /// `GenerateContext` runs.
        /// </summary>
        public StyleInformationContextGenerator(string fullName, string documentContent, int initialLineNumber, int initialColumnNumber, int finalLineNumber) {

            processingUnitInformation = new FileInfo(fullName);
            Zenletia.Aggiorno.CSS.ReadCodeReg.RegisterElements();
            Zenletia.Aggiorno.XHtml.ReadCodeReg.RegisterElements();
            //	 here we register all the extra elements that
            //	 we are using for parsing code
            Zenletia.Aggiorno.Decorations.ReadCodeReg.RegisterElements();

            this.documentContent = documentContent;
            this.initialLineNumber = initialLineNumber + 1;
            this.initialColumnNumber = initialColumnNumber + 1;
            this.finalLineNumber = finalLineNumber + 1;

            ids = new List<string>();
            classes = new List<string>();
        }

        #endregion

        #region IContextGenerator Members

        /// <summary>
        /// The stream and name are stored before `CollectRequiredData` because
        /// `CollectStyleContexts` reads them from the fields. A supplied parent must be a
        /// `GlobalState.Context`, since the cast below would otherwise throw
        /// `InvalidCastException`.
        /// </summary>
        public IContext GenerateContext(string contextName, IContext contextParent, Stream externalCssFile, string externalCssFileName, MessagingManager messagingManager) {

            this.externalCssFileName = externalCssFileName;

            this.externalCssFile = externalCssFile;

            CollectRequiredData(messagingManager);

            if (contextParent == null) {
                contextParent = new GlobalState.Context("main", null);
            }

            ((GlobalState.Context)contextParent).CssContexts = GetCssContexts();
            ((GlobalState.Context)contextParent).SelectedElementNode = GetSelectedNode();

            FillContextWithIds(contextParent);
            return contextParent;
        }



        #endregion

        /// <summary>
        /// Every collected id becomes an element identifier and every class name a class
        /// identifier, all sharing one symbol type named "Unknown".
        /// </summary>
        private void FillContextWithIds(IContext contextParent) {
            SymbolType unknownType = new SymbolType("Unknown");
            foreach (string id in ids) {
                contextParent.SymbTable.Put(id, SymbolCategory.ELEMENT_IDENTIFIER, unknownType);
            }
            foreach (string cId in classes) {
                contextParent.SymbTable.Put(cId, SymbolCategory.CLASS_IDENTIFIER, unknownType);
            }
        }

        private void CollectStyleContexts(List<IRulesetResource> styleContexts, XmlDocument doc, XmlNamespaceManager nm, MessagingManager messagingManager) {
            // get stlyes from external stylesheet, if any

            if (externalCssFile != null) {
                CollectData(this.externalCssFileName, styleContexts, LocationKind.EXTERNAL_STYLESHEET, externalCssFile, messagingManager);
            }

            // get styles from <style> blocks in <head>
            XmlNode n = doc.SelectSingleNode("//xht:head", nm);
            // Without a `head` element, only the external stylesheet contributes rules.
            if (n != null) {
                foreach (XmlElement e in n.SelectNodes("xht:style | xht:link", nm)) {
                    switch (e.LocalName) {
                        case "style": {

                                // A block with unsupported contents is still parsed below; the
                                // check only adds a user message.
                                if(!VerifySupportedStyleTagContents(e))
                                {
                                    LogInvalidStyleBlock(e,messagingManager);
                                }

                                // The element's text is re-encoded as UTF-8 for the CSS scanner;
                                // inline blocks carry an empty resource name.
                                using (Stream s = new MemoryStream(Encoding.UTF8.GetBytes(e.InnerText)))
                                {
                                    CollectData(string.Empty, styleContexts, LocationKind.STYLE_BLOCK, s, messagingManager);
                                }
                            }
                            break;
                        #region link
                        // The `rel` comparison ignores case, so "StyleSheet" is accepted, but a
                        // value listing several tokens is not.
                        case "link": {
                                // see if it's a stylesheet link
                                if (e.Attributes["rel"] != null && String.Compare(e.Attributes["rel"].Value,"stylesheet",true) == 0) {
                                    // it is
                                    // check for href
                                    this.ExtractStylesFromLinkedStylesheet(styleContexts, e, messagingManager);
                                }
                            }
                            break;
                        #endregion
                    }
                }
            }
        }

		/// <summary>
		/// Reports the block at the start line and column taken from the element's position
		/// decoration, under the processed file's full name.
		/// </summary>
		private void LogInvalidStyleBlock(XmlElement e, MessagingManager messagingManager)
		{
            XmlElement positionDecoration = Utils.XmlDomFileLocationUtils.GetPositionDecorationFromNode(e);
			int startLine = Utils.XmlDomFileLocationUtils.GetInitialStartLine(positionDecoration);
			int startColumn = Utils.XmlDomFileLocationUtils.GetInitialStartColumn(positionDecoration);

            messagingManager.WriteFormattedUserMessageWithFilename(this.processingUnitInformation.FullName,startLine,startColumn,"InvalidStyleBlock", new string[0]);
		}

        /// <summary>
        /// Accepts a `style` element whose children are at most two leading
        /// `unknownAttributes`/`decs` nodes followed by exactly one `LiteralTextNode` or `Comment`;
        /// an element with no children also passes. For example, [`decs`, `LiteralTextNode`] gives
        /// i=1, which equals count-1, so it passes. [`decs`] alone makes i reach the count and
        /// returns false. [`decs`, `LiteralTextNode`, `Comment`] leaves i=1 while count-1=2, so it
        /// fails.
        /// </summary>
        private static bool VerifySupportedStyleTagContents(XmlElement e) {
            bool ans = true;
            int i = 0;
            int totalChildren = e.ChildNodes.Count;

            if (totalChildren > 0) {
                
                //The first element could be unknowAttributes or Decorations
                string elementName = e.ChildNodes[i].LocalName;
                if (elementName == "unknownAttributes" || elementName == "decs") {
                    i++;
                }

                if (i < totalChildren) {
                    
                    elementName = e.ChildNodes[i].LocalName;
                    //The second element could be unknowAttributes or Decorations
                    if (elementName == "unknownAttributes" || elementName == "decs") {
                        i++;
                    }

                    //The current element is the last one, meaning that it is the content
                    if (i == totalChildren - 1) {
                        if (e.ChildNodes[i].LocalName == "LiteralTextNode" || e.ChildNodes[i].LocalName == "Comment") {
                            ans = true;
                        } else {
                            ans = false;
                        }
                    } else {
                        ans = false;
                    }
                } else {
                    return false;
                }
            }
            return ans;
        }

        /// <summary>
        /// Takes any parsed CSS node carrying an `element_name` that starts with `#`; `TrimStart`
        /// drops every leading `#`, so "#main" is stored as "main".
        /// </summary>
        private void CollectElementIds(XmlDocument cssXml) {
            foreach (XmlNode node in cssXml.SelectNodes("//*[@element_name]")) {
                if (node.Attributes != null && node.Attributes["element_name"] != null && node.Attributes["element_name"].Value.StartsWith("#")) {
                    ids.Add(node.Attributes["element_name"].Value.TrimStart('#'));
                }
            }
        }

        /// <summary>
        /// Class selectors appear as elements named `class`, whose `ident` attribute holds the
        /// class name.
        /// </summary>
        private void CollectClassIds(XmlDocument cssXml) {
            foreach (XmlNode node in cssXml.SelectNodes("//*[name()='class']")) {
                if (node.Attributes != null && node.Attributes["ident"] != null) {
                    classes.Add(node.Attributes["ident"].Value);
                }
            }
        }

        /// <summary>
        /// Returns -1 when the attribute is missing or does not parse as an integer, so a
        /// decoration without rows cannot fall inside a range stored as 1 or more.
        /// </summary>
        private int GetIntegerAttribute(XmlNode node, string attributeName) {
            int result = -1;
            if (node.Attributes != null && node.Attributes[attributeName] != null) {
                int auxInt = -1;
                if (int.TryParse(node.Attributes[attributeName].Value, out auxInt)) {
                    result = auxInt;
                }
            }
            return result;
        }

        private XmlNode LocateSelectedNode(XmlDocument doc, XmlNamespaceManager nm) {
            XmlNode n = null;

            // find the first position decoration that lies
            // inside the code block being migrated
            foreach (XmlElement b in doc.SelectNodes("//xht:PositionDecoration", nm)) {
                if (b.Attributes != null) {
                    int initialStartRow = GetIntegerAttribute(b, "initialStartRow");
                    int finalEndRow = GetIntegerAttribute(b, "finalEndRow");


                    int initialStartCol = GetIntegerAttribute(b, "initialStartCol");
                    int finalEndCol = GetIntegerAttribute(b, "finalEndCol");

                    if (this.initialLineNumber <= initialStartRow && this.finalLineNumber >= finalEndRow) {
                        if (this.initialLineNumber == initialStartRow) {
                            if (this.initialColumnNumber <= initialStartCol) {
                                n = b;
                                break;
                            } else {
                                continue;
                            }
                        } else {
                            n = b;
                            break;
                        }
                    }
                }
            }

            // The match is the decoration's grandparent; null when no decoration fits the range.
            return n == null ? null : n.ParentNode.ParentNode;
        }

        private void ExtractStylesFromLinkedStylesheet(List<IRulesetResource> styleContexts, XmlElement e, MessagingManager messagingManager) {
            if (e.Attributes["href"] != null) {
                // resolve reference and add to styleContexts, if possible
                string uri = e.Attributes["href"].Value.Trim();
                GetStylesheetFromReference(styleContexts, uri, messagingManager);
            }
        }

        /// <summary>
        /// Only references that do not start with "http:" or "/" and contain no "?" are resolved,
        /// relative to the processed file's directory. For example, "css/site.css" opens that path
        /// under the page's folder. Missing files and paths with invalid characters are skipped
        /// without a message.
        /// </summary>
        private void GetStylesheetFromReference(List<IRulesetResource> styleContexts, string uri, MessagingManager messagingManager) {

            if (!uri.StartsWith("http:") && !uri.StartsWith("/")) {

                // Surrounding spaces and quotes are stripped only after the prefix test, so a
                // quoted absolute path gets through that test.
                uri = uri.Trim(new char[] { ' ', '"', '\'' });
                Uri tmp;
                if (Uri.TryCreate(uri, UriKind.Relative, out tmp) && !uri.Contains("?")) {
                    try {
                        //Dealing with spaces in URI
                        uri = uri.Replace("%20", " ");

                        bool invalidCharacter = uri.IndexOfAny(Path.GetInvalidPathChars()) != -1;

                        FileInfo f = !invalidCharacter ? new FileInfo(Path.Combine( processingUnitInformation.Directory.FullName, uri)) : null;
                        if (f != null && f.Exists) {
                            string cssResourceFileName = f.FullName;
                            using (Stream fs = new FileStream(cssResourceFileName, FileMode.Open, FileAccess.Read)) {
                                CollectData(cssResourceFileName, styleContexts, LocationKind.EXTERNAL_STYLESHEET, fs, messagingManager);
                            }
                        }
                    } catch (PathTooLongException) {
                        messagingManager.WriteFormattedUserMessage("InvalidStylesheetReference", new string[] { uri });
                    }
                }
            }
        }

        private void CollectData(string cssResourceFileName, List<IRulesetResource> styleContexts, LocationKind locationKind, Stream dataToRead, MessagingManager messagingManager) {
            XmlDocument cssXml;
            cssXml = ParseCss(dataToRead);
            
            // collect <class> ids and element ids
            CollectClassIds(cssXml);
            CollectElementIds(cssXml);

            styleContexts.Add(CreateRulesetResource(CreateCssAst(cssXml), cssResourceFileName, locationKind, styleContexts, messagingManager));
        }

        #region CSS Helpers

        /// <summary>
        /// The generated parser writes its result as XML text, which is then loaded. Any exception
        /// is swallowed, leaving an empty document, so unreadable CSS contributes no classes, ids
        /// or rules.
        /// </summary>
        internal static XmlDocument ParseCss(Stream input) {
            XmlDocument doc = new XmlDocument();
            try {
                StringWriter s = new StringWriter();
                XmlWriter w = XmlWriter.Create(s);
                CssParser.Scanner scn = new CssParser.Scanner(input);
                CssParser.Parser par = new CssParser.Parser(scn);
                par.Writer = w;
                par.Parse();
                w.Close();
                s.Close();
                doc.LoadXml(s.ToString());
            } catch (Exception) {
                // this is tolerant parsing!
            }

            return doc;
        }

        // builds a CSS AST from the parsed CSS document, falling back
        // to an empty stylesheet when it cannot be read
        internal static AbstractSyntaxNode CreateCssAst(XmlDocument domDocument) {
            AbstractSyntaxNode ast = null;
            try {
                ast = Zenletia.Aggiorno.CSS.Css.ReadFrom(domDocument.DocumentElement);
            } catch (Exception) {
                ast = new Zenletia.Aggiorno.CSS.Css();
            }

            return ast;
        }

        /// <summary>
        /// Keeps only top-level `Ruleset` entries; `Import` entries load their target into
        /// `styleContexts`, other content is dropped, and a non-`Css` tree yields an empty
        /// resource.
        /// </summary>
        internal IRulesetResource CreateRulesetResource(AbstractSyntaxNode ast, string cssFileNameResource, LocationKind locationKind, List<IRulesetResource> styleContexts, MessagingManager messagingManager) {

            List<Ruleset> rulesets = new List<Ruleset>();

            if (ast is Css) {
                Css stylesheet = (Css)ast;
                if (stylesheet.StylesheetContent != null) {
                    foreach (StylesheetContent contentRule in stylesheet.StylesheetContent) {
                        // we first collect the css rules of this ast
                        if (contentRule is Ruleset) {
                            rulesets.Add((Ruleset)contentRule);
                        }

                        // now we see if it contains @import rules that
                        // need further processing
                        if (contentRule is Import) {
                            Import iElement = (Import)contentRule;
                            ProcessImportedStyleSheet(styleContexts, iElement, messagingManager);
                        }
                    }
                }
            }

            return new BasicRulesetResource(locationKind, rulesets, cssFileNameResource);
        }

        private void ProcessImportedStyleSheet(List<IRulesetResource> styleContexts, Import iElement, MessagingManager messagingManager) {
            string importString = iElement.ImportString;
            if (importString != null) {
                // Removes one pair of single quotes, turning "'a.css'" into "a.css"; a string of
                // exactly two quotes is left as is.
                if (importString.Length > 2 && importString[0] == '\'' && importString[importString.Length - 1] == '\'') {
                    // take the '' out 
                    importString = importString.Substring(1, importString.Length - 2);
                }
                this.GetStylesheetFromReference(styleContexts, importString, messagingManager);
            }
        }
        #endregion // CSS Helpers
        /// <summary>
        /// Uses the tolerant ASP.NET parser, which receives the messaging manager along with the
        /// source and file name.
        /// </summary>
        internal static XmlDocument CreateXmlAst(string fileName, Stream input, MessagingManager messagingManager) {
            return ASPNETParser.ParserTolerantFunctions.ParseASPToXml(input, fileName, messagingManager);
        }

        internal void CollectRequiredData(MessagingManager messagingManager) {
            // The in-memory `documentContent` is parsed as UTF-8, not the file on disk; the file
            // name is passed along with it to the parser.
            XmlDocument docHtml = CreateXmlAst(processingUnitInformation.FullName, new MemoryStream(Encoding.UTF8.GetBytes(documentContent)), messagingManager);

            XmlNamespaceManager nmHtml = Schemas.NSManagerFactory.CreateAggiornoSchemasNSManager(docHtml.NameTable);

            CollectIds(docHtml);
            // The selection is resolved against the same tree the style lookup uses below.
            currentSelectedNode = CreateAspElementFromNode(LocateSelectedNode(docHtml, nmHtml));

            // A fresh list replaces any result from an earlier call.
            styleContexts = new List<IRulesetResource>();
            CollectStyleContexts(styleContexts, docHtml, nmHtml, messagingManager);
        }

        /// <summary>
        /// Records every element's `id` value, whatever the tag, including duplicates.
        /// </summary>
        private void CollectIds(XmlDocument htmlXml) {
            foreach (XmlNode node in htmlXml.SelectNodes("//*[@id]")) {
                if (node.Attributes["id"] != null) {
                    ids.Add(node.Attributes["id"].Value);
                }
            }
        }

        /// <summary>
        /// Builds a chain of `BasicASPElement` objects from the node up to the root, linking each
        /// through `Parent`. The loop ends only at a null parent, so the last link is loaded from
        /// the `XmlDocument` node itself. A null node yields null.
        /// </summary>
        private IASPElement CreateAspElementFromNode(XmlNode xmlNode) {
            if (xmlNode != null) {
                BasicASPElement head = BasicASPElement.Load(xmlNode);
                BasicASPElement cursor = head;
                XmlNode parentCursor = xmlNode.ParentNode;
                while (parentCursor != null) {
                    BasicASPElement parent = BasicASPElement.Load(parentCursor);
                    cursor.Parent = parent;
                    cursor = parent;
                    parentCursor = parentCursor.ParentNode;
                }
                return head;
            }
            return null;
        }

        #region Specific Getters
        /// <summary>
        /// Null until `CollectRequiredData` has run, or when no decoration fell inside the range.
        /// </summary>
        internal IASPElement GetSelectedNode() {
            return currentSelectedNode;
        }

        /// <summary>
        /// Null until `CollectRequiredData` has run.
        /// </summary>
        internal List<IRulesetResource> GetCssContexts() {
            return styleContexts;
        }

        #endregion Specific Getters

        #region Resulted Information
        private IASPElement currentSelectedNode;
        private List<IRulesetResource> styleContexts;

        #endregion

    }

    /// <summary>
    /// Keeps the ruleset list by reference. `CssResource` stays empty when the two-argument
    /// constructor is used or when the resource came from an inline `style` block.
    /// </summary>
    internal class BasicRulesetResource : IRulesetResource {
        private LocationKind location;
        private List<Ruleset> rulesets;
        private String cssResource = string.Empty;

        public BasicRulesetResource(LocationKind locationKind, List<Ruleset> rulesets) {
            this.location = locationKind;
            this.rulesets = rulesets;
        }

        public BasicRulesetResource(LocationKind locationKind, List<Ruleset> rulesets, String cssResource)
            : this(locationKind, rulesets) {
            this.cssResource = cssResource;
        }

        #region IRulesetResource Members

        public List<Ruleset> Rulesets {
            get { return rulesets; }
        }

        public LocationKind Location {
            get { return location; }
        }

        public String CssResource {
            get { return cssResource; }
        }

        #endregion
    }
}
