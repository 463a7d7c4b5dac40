using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zenletia.Aggiorno.SpecialNodes;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using System.Xml;
using System.IO;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using System.Globalization;

namespace Zenletia.Aggiorno.Core.Common.Queriers
{
    /// <summary>
    /// Turns inline style strings into class names for one session. Styles created here are
    /// remembered, so a later equal style reuses the same class instead of making a new one.
    /// </summary>
    public class StyleGenerationSession : IStyleGenerationSession
    {
        private IAggiornoServiceProvider serviceProvider;

        public string StyleNamePrefix
        {
            get { return styleNamePrefix; }
            set { styleNamePrefix = value; }
        }

        private string styleNamePrefix = "generatedStyle";
        // Style string to corresponding class name lookup.
        private Dictionary<string, string> newStyles = new Dictionary<string, string>();

        public StyleGenerationSession(IAggiornoServiceProvider prov)
        {
            serviceProvider = prov;
        }

        public TransformationStyleResult GenerateStyle(string style)
        {
            TransformationStyleResult result = new TransformationStyleResult();

            if (!string.IsNullOrEmpty(style))
            {
                EquivalentClassQueryResult queryResult = GetEquivalentClassName(style);
                if (queryResult.Found)
                {
                    result.StyleResult = TransformationStyleResult.StyleResultKind.CLASS_REUSED;
                    result.ClassName = queryResult.ClassName;
                    if (!string.IsNullOrEmpty(queryResult.CssResourceName))
                    {
                        result.ReuseSources.Add(queryResult.CssResourceName);
                    }
                }
                else
                {
                    StringBuilder builder = new StringBuilder();
                    result.ClassName = AddNewStyle(style, builder);
                    result.StyleContent = builder.ToString();
                    result.StyleResult = TransformationStyleResult.StyleResultKind.CLASS_CREATED;                    
                }
            }
            else
            {
                // An empty style still gets a fresh class name, which uses up a symbol, but no
                // style content is produced for it.
                result.ClassName = CreateStyleName();
                result.StyleResult = TransformationStyleResult.StyleResultKind.CLASS_EMPTY_STYLE;
            }
            return result;
        }

        /// <summary>
        /// Retrieves a class candidate that is equivalent to the given CSS style.
        /// </summary>
        /// <param name="cssStyle">The CSS style to query an equivalent class for.</param>
        /// <returns>
        /// An instance of EquivalentClassQueryResult class describing the query outcome.
        /// </returns>
        private EquivalentClassQueryResult GetEquivalentClassName(string cssStyle)
        {
            string cssClassCandidate = GetEquivalentCreatedStyle(cssStyle);
            // Classes created earlier in this session are checked first, so a repeated style is
            // reused without parsing it or querying the CSS querier.
            if (cssClassCandidate != string.Empty)
            {
                return EquivalentClassQueryResult.CreateFoundClass(cssClassCandidate, string.Empty);           
            }
            // The parser takes a whole stylesheet, so the declarations are wrapped in a
            // placeholder rule. Only the parsed ruleset is passed on, so the selector name does
            // not matter.
            string dummyCss = string.Format(".dummyClass {{{0}}}", cssStyle);
            Stream cssStream = new MemoryStream(Encoding.UTF8.GetBytes(dummyCss));
            XmlDocument codeDOM = ParseCss(cssStream);
            cssStream.Close();
            // ParseCss swallows parse errors and returns an empty document, so a null
            // DocumentElement is how a failed parse shows up here. Styles holding ASP inline code
            // markers are rejected the same way.
            if (codeDOM.DocumentElement == null || ContainsAspInlineCode(cssStyle))
            {
                throw (new InvalidOperationException("Css could not be processed"));
            }
            return serviceProvider.GetCSSQuerier().GetEquivalentClassWithResource(codeDOM.SelectSingleNode("//*[name()='ruleset']").OuterXml);
        }

        /// <summary>
        /// Creates a new class name for a given style, and schedules both the style and new class
        /// to be generated in the page.
        /// </summary>
        /// <param name="finalStyle">The final, refined css style string to create a class for.</param>
        /// <param name="generatedStyleBuilder">A string builder that accumulates the new styles resulting
        /// from evaluating an expression. Only used if there is a new style scheduled for creation from
        /// this particular expression processing.</param>
        /// <returns>The name of the new class defined for the given style.</returns>
        private string AddNewStyle(string finalStyle, StringBuilder generatedStyleBuilder)
        {
            // The name is taken before the empty check, so a symbol is used even when nothing is
            // stored.
            string className = CreateStyleName();

            if (!string.IsNullOrEmpty(finalStyle))
            {

                // The stored key keeps the same leading line break as the emitted rule.
                // Equivalence checks strip line breaks, so this prefix never affects matching.
                if (!finalStyle.StartsWith(Environment.NewLine))
                {
                    finalStyle = Environment.NewLine + finalStyle;
                }

                generatedStyleBuilder.Append("." + className + " {" + finalStyle + "}" + Environment.NewLine);                
                // Dictionary.Add throws on a duplicate key. GenerateStyle only gets here after no
                // equivalent created style matched.
                newStyles.Add(finalStyle, className);
            }
            return className;
        }


        #region ParseCSS

        internal static XmlDocument ParseCss(Stream input)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                StringWriter stringWriter = new StringWriter();
                System.Xml.XmlWriter css2Xml = System.Xml.XmlWriter.Create(stringWriter);
                CssParser.Scanner scanner = new CssParser.Scanner(input);
                CssParser.Parser parser = new CssParser.Parser(scanner);
                parser.Writer = css2Xml;

                parser.Parse();
                css2Xml.Close();
                stringWriter.Close();

                // The XML is written in full to a string first and loaded afterwards. Any
                // exception on the way leaves the document empty.
                doc.LoadXml(stringWriter.ToString());                
            }
            catch (Exception)
            {
            }
            return doc;
        }
        #endregion ParseCss

        #region GetEquivalentClassName
        private string GetEquivalentCreatedStyle(string cssStyle)
        {
            string sortedFlatAttribs = GetSortedFlatAttribsFromStyleString(cssStyle);

            foreach (string styleString in newStyles.Keys)
            {
                string sortedFlatAttribs2 = GetSortedFlatAttribsFromStyleString(styleString);
                // The match ignores case and uses the current culture, so "Color: RED" reuses the
                // class made for "color: red".
                if (string.Compare(sortedFlatAttribs, sortedFlatAttribs2, true, CultureInfo.CurrentCulture) == 0)
                {
                   return newStyles[styleString];                     
                }
            }
            return string.Empty;
        }
        #endregion GetEquivalentClassName

        /// <summary>
        /// Checks if the given style contains Asp inline code
        /// </summary>
        /// <param name="cssStyle">The style string.</param>        
        /// <returns>true if the cssStyle contains the ASP inline code markers</returns>
        private static bool ContainsAspInlineCode(string cssStyle)
        {
            return cssStyle.Contains("<%") && cssStyle.Contains("%>");
        }

        private string CreateStyleName()
        {
            return serviceProvider.GetContext().GetNextSymbolName(StyleNamePrefix, SymbolCategory.CSS_CLASS);
        }

        /// <summary>
        /// Removes line breaks from a style string (list of css key-value pairs), splits it by ';'
        /// and sorts the pairs alphabetically. Then puts the normalized pairs back together in a
        /// string and returns it.
        /// </summary>
        /// <param name="cssStyle">The style string to split and sort.</param>
        /// <returns>The sorted style string.</returns>
        private static string GetSortedFlatAttribsFromStyleString(string cssStyle)
        {
            string flatStyle = cssStyle.Replace(Environment.NewLine, "");
            // For example, "b:1;a: 2" splits into "b:1" and "a: 2", sorts, and joins as "a: 2b:
            // 1". A trailing ';' leaves an empty entry, which adds nothing.
            string[] styleAttributes = flatStyle.Split(new char[] { ';' });
            List<string> styleAttributesList = new List<string>(styleAttributes);
            // Sorting makes declaration order irrelevant, so "a:1;b:2" and "b:2;a:1" give the same
            // key.
            styleAttributesList.Sort();
            StringBuilder builder = new StringBuilder();
            foreach (string styleAttrib in styleAttributesList)
            {
                string normalized = NormalizeDefinition(styleAttrib);
                builder.Append(normalized);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Takes a key-value pair and trims any leading or trailings spaces for key and value.
        /// </summary>
        /// <param name="attrib">The attribute definition to normalize.</param>
        /// <returns>The attribute normalized.</returns>
        private static string NormalizeDefinition(string attrib)
        {
            string normalizedAttrib;
            int separatorIndex;
            // Only the first ':' splits key from value, so a value that contains colons, such as a
            // URL, stays whole.
            if ((separatorIndex = attrib.IndexOf(':')) != -1) // If there is at least the ':' definition separator
            {
                string key = attrib.Substring(0, separatorIndex);
                // A colon at the very end gives an empty value, for example "color:" becomes
                // "color: ".
                string value = (separatorIndex<attrib.Length-1) ? attrib.Substring(separatorIndex + 1) : string.Empty;
                normalizedAttrib = string.Format("{0}: {1}", key.Trim(), value.Trim());
            }
            else // No definition separator found, simply add the attrib as it comes
            {
                normalizedAttrib = attrib;
            }
            return normalizedAttrib;
        }
    }
}
