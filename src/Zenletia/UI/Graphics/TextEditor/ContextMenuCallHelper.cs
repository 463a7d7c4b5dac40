using System;
using System.Linq;
using System.Text.RegularExpressions;
using ASPNETParser;
using ParserCommon;
using System.Xml;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;
using System.Drawing;
namespace Zenletia.UI.Graphics.TextEditor
{
    /// <summary>
    /// Represents a range of test in a selection editor.
    /// </summary>
    public class TextRange
    {
        /// <summary>
        /// Creates a new instance of TextRange.
        /// </summary>
        /// <param name="startLine">Start line of the range.</param>
        /// <param name="startCol">Start column of the range.</param>
        /// <param name="endLine">End line of the range.</param>
        /// <param name="endCol">End column of the range.</param>
        /// <param name="content">Content of the range.</param>
        public TextRange(int startLine, int startCol, int endLine, int endCol, string content)
        {
            this.StartLine = startLine;
            this.Content = content;
            this.EndCol = endCol;
            this.EndLine = endLine;
            this.StartCol = startCol;
        }
        /// <summary>
        /// Gets or sets the Content present in the current range.
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// Gets the end column of the range.
        /// </summary>
        public int EndCol { get; private set; }
        /// <summary>
        /// Gets the end line of the range.
        /// </summary>
        public int EndLine { get; private set; }
        /// <summary>
        /// Gets the start column of the range.
        /// </summary>
        public int StartCol { get; private set; }
        /// <summary>
        /// Gets the start line of the range.
        /// </summary>
        public int StartLine { get; private set; }
    }
    /// <summary>
    /// Class that provides the editor context menu actions
    /// that replace markup with pattern variables.
    /// </summary>
    public class ContextMenuCallHelper
    {
        /// <summary>
        /// Internal counter for variables suffix.
        /// </summary>
        private int internalCounter;
        /// <summary>
        /// Reset the counter for the methods.
        /// </summary>
        public void ResetCounter() { 
            this.internalCounter = 0; 
        }
        /// <summary>
        /// Prepares the variable for solitary elements.
        /// </summary>
        /// <returns>String containing the variable.</returns>
        private string GenerateVariableName()
        {
            string Variable = "$var{0}";
            return string.Format(Variable, internalCounter++);
        }
        /// <summary>
        /// Prepares the variable for multiple elements from a given index.
        /// </summary>
        /// <returns>String containing the variable.</returns>
        private string GenerateMultipleVariableName()
        {
            string Variable = "$var{0}...";
            return string.Format(Variable, internalCounter++);
        }
        /// <summary>
        /// Prepare the string for the attributes variable.
        /// </summary>
        /// <returns>String containing the variable.</returns>
        private string GenerateAttributesVariableName()
        {
            string Variable = "$attributes{0}";
            return string.Format(Variable, internalCounter++);
        }
        private string GenerateAttributesValueVariableName()
        {
            string Variable = "$attributeValue{0}";
            return string.Format(Variable, internalCounter++);
        }
        /// <summary>
        /// Create a multiple element variable.
        /// </summary>
        /// <param name="Text">Source text.</param>
        /// <param name="initIndex">Position cursor.</param>
        /// <param name="editor">Editor.</param>
        public void PerformCreateMultipleElementVar(string Text, int initIndex, ITextEditor editor)
        {
            // Searches only the text after the cursor, so the returned position is relative to
            // initIndex; a position of -1 means no closing token was found.
            ILocation finalColumnPos = ParserFunctions.FindClosingTokenVisitor(Text.Substring(initIndex), -1, 0, new MessagingManager());
            if (finalColumnPos.Pos == -1)
            {
                // With no closing token, comments and directives are handled from their parsed
                // position data; any other element falls through to the offset replacement below.
                string innerContent = Text.Substring(initIndex);
                AspNetElement doc = GetDocumentFromString(innerContent, new MessagingManager());
                if (doc.Content.Count > 0)
                {
                    BaseHtmlElement firstElement = doc.Content[0];
                    if (firstElement is Comment || firstElement is Directive)
                    {
                        // Destiny is the editor line and column of the cursor, used to turn the
                        // parse positions, which count from the substring, back into editor
                        // coordinates.
                        Point Destiny = editor.GetPointFromAbsolutePosition(initIndex);
                        TextRange replaceRange = CreateRangeForTagWithoutEndTokenInformation(firstElement, ref Destiny, GenerateMultipleVariableName());
                        editor.Replace(replaceRange);
                        return;
                    }
                }                 
            }
            // Replaces from the cursor up to and including the closing token, hence the length of
            // Pos + 1; Pos is relative to initIndex.
            editor.Replace(initIndex, finalColumnPos.Pos + 1, GenerateMultipleVariableName(), true);
        }
        /// <summary>
        /// Create a single element variable.
        /// </summary>
        /// <param name="Text">Source text.</param>
        /// <param name="initIndex">Position cursor</param>
        /// <param name="editor">Editor.</param>
        public void PerformCreateSingleElementVar(string Text, int initIndex, ITextEditor editor)
        {
            // Same flow as the multiple-element version, but the replacement is a single "$varN"
            // with no trailing ellipsis.
            ILocation closingTokenLocation = ParserFunctions.FindClosingTokenVisitor(Text.Substring(initIndex), -1, 0, new MessagingManager());
            if (closingTokenLocation.Pos == -1)
            {
                string innerContent = Text.Substring(initIndex);
                AspNetElement doc = GetDocumentFromString(innerContent, new MessagingManager());
                if (doc.Content.Count > 0)
                {
                    BaseHtmlElement firstElement = doc.Content[0];
                    if (firstElement is Comment || firstElement is Directive)
                    {
                        Point Destiny = editor.GetPointFromAbsolutePosition(initIndex);
                        TextRange replaceRange = CreateRangeForTagWithoutEndTokenInformation(firstElement, ref Destiny, GenerateVariableName());
                        editor.Replace(replaceRange);
                        return;
                    }
                }
            }
            editor.Replace(initIndex, closingTokenLocation.Pos + 1, GenerateVariableName(), true);
        }
        /// <summary>
        /// Perform capture of all attributes.
        /// </summary>
        /// <param name="attributesRange">Start and end position of the attributes.</param>
        /// <param name="editor">Editor.</param>
        public void PerformCaptureAllAttributes(int[] attributesRange, ITextEditor editor)
        {
            // Both indices are inclusive, so a range of 5 to 12 gives a length of 8.
            int attributeLenght = attributesRange[1] - attributesRange[0] + 1;
            // The leading space keeps the new variable apart from the tag name that comes before
            // the range.
            editor.Replace(attributesRange[0], attributeLenght, " " + GenerateAttributesVariableName(), true);
        }
        /// <summary>
        /// Perform capture children elements.
        /// </summary>
        /// <param name="editor">Editor.</param>
        /// <param name="initIndex">Initial Index.</param>
        public void PerformCaptureChildElements(ITextEditor editor, int initIndex)
        {
            string innerContent = editor.Text.Substring(initIndex);
            // Every '$' becomes 'S' so that pattern variables already in the text parse as
            // ordinary characters; the swap keeps the length, so positions stay valid.
            innerContent = innerContent.Replace('$', 'S');
            AspNetElement doc = GetDocumentFromString(innerContent, new MessagingManager());
            if (doc.Content.Count > 0)
            {
                BaseHtmlElement firstElement = doc.Content[0];
                PositionDecoration firstElementDecoration = SimpleAstUtils.GetPositionDecoration(firstElement);
                // Only elements with a separate end tag have inner content, so anything else is
                // left unchanged.
                if (SimpleAstUtils.PositionDecorationHasEndTagInfo(firstElementDecoration))
                {
                    Point Destiny = editor.GetPointFromAbsolutePosition(initIndex);
                    // Parsed rows count from 1 inside the substring, hence the "- 1" when adding
                    // the cursor line; the cursor column is added only when the position is still
                    // on the first parsed row, because later rows start at column 0 in the editor
                    // too.
                    TextRange newRange = new TextRange(firstElementDecoration.InitialEndRow + Destiny.X - 1,
                                                       firstElementDecoration.InitialEndCol + (firstElementDecoration.InitialEndRow == firstElementDecoration.InitialStartRow ? Destiny.Y : 0),
                                                       firstElementDecoration.FinalStartRow + Destiny.X - 1,
                                                       firstElementDecoration.FinalStartCol + (firstElementDecoration.FinalStartRow == firstElementDecoration.InitialStartRow ? Destiny.Y : 0) - 1,
                                                       GenerateMultipleVariableName());
                    editor.Replace(newRange);
                }                
            }
        }
        /// <summary>
        /// Perform capture the attribute value.
        /// </summary>
        /// <param name="editor">Editor.</param>
        /// <param name="range">Range array where 0 index go de start position and 1 index the length.</param>
        public void PerformCaptureAttributeValue(ITextEditor editor, int[] range)
        { 
            editor.Replace(range[0], range[1], GenerateAttributesValueVariableName(), true); 
        }
        /// <summary>
        /// Create multiple element variable.
        /// </summary>
        /// <param name="selectedText">Text range that contains the selected text.</param>
        /// <param name="editor">Editor.</param>
        public void PerformCreateMultipleElementVar(TextRange selectedText, ITextEditor editor)
        {
            // Changes the caller's TextRange in place, because its content becomes the generated
            // variable.
            selectedText.Content = GenerateMultipleVariableName();
                editor.Replace(selectedText);
        }
        /// <summary>
        /// Create single element variable.
        /// </summary>
        /// <param name="selectedText">Text range that contains the selected text.</param>
        /// <param name="editor">Editor.</param>
        public void PerformCreateSingleElementVarible(TextRange selectedText, ITextEditor editor)
        {
            selectedText.Content = GenerateVariableName();
            editor.Replace(selectedText);
        }
        /// <summary>
        /// Get the range of the attributes of the end tag.
        /// </summary>
        /// <param name="doc">Current text to analyze.</param>
        /// <param name="initIndex">Start position of the tag.</param>
        /// <param name="currentIndex">Current position of the cursor.</param>
        /// <returns>0 index represents the InitialRange, 1 index represents the Final Range.</returns>
        public int[] GetAttributesRange(string doc, int initIndex, int currentIndex)
        {
            int[] attributesRange = new int[0];
            int endIndex = -1;
            // Scans forward for the '>' that ends the current tag; reaching '<' first means the
            // cursor is not inside an open tag, and the result stays empty.
            for (int i = currentIndex; i < doc.Length; i++)
            {
                if (doc[i] == '<')
                { break; }
                else if (doc[i] == '>')
                {
                    endIndex = i - 1;
                    // For a self-closing tag, ending in "/>", the '/' is left out of the attribute
                    // range.
                    if (i > 0 && doc[i - 1] == '/') { endIndex--; }
                    break;
                }
            }
            if (endIndex >= 0)
            {
                int i = initIndex;
                // Skips the tag name, so the range begins at the first space after it, or at
                // endIndex + 1 when there are no attributes.
                while (i <= endIndex && i < doc.Length && doc[i] != ' ' && doc[i] != '>')
                    i++;
                attributesRange = new int[] { i, endIndex };
            }
            return attributesRange;
        }
        /// <summary>
        /// Check if the cursor is in an attribute.
        /// </summary>
        /// <param name="doc">Current text to analyze.</param>
        /// <param name="currentIndex">Current position of the cursor.</param>
        /// <returns>Returns an int array 0 index indicates the attribute index and 1 index indicate the attribute leght</returns>
        public int[] IsInAttribute(string doc, int currentIndex)
        {
            int[] valueRange = new int[0];
            int positionBeforeSpace = currentIndex;
            // Walks back over the letters of the word under the cursor to reach the character just
            // before it.
            while (positionBeforeSpace > 0 && positionBeforeSpace < doc.Length && Char.IsLetter(doc[positionBeforeSpace]))
                positionBeforeSpace--;
            if (positionBeforeSpace > 0 && positionBeforeSpace < doc.Length)
            {
                if (doc[positionBeforeSpace] == ' ' || doc[positionBeforeSpace] == '\n')
                {
                    // if doc[positionBeforeSpace] == ' ' should be an attribute, we have to check it.
                    Regex matcher = new Regex("[A-Za-z]*=(?<q>(\"|'))(?<g>[^\"']*)\\k<q>");
                    // The match must begin exactly at the cursor, so the cursor has to sit on the
                    // first letter of the attribute name; the result gives the value's start and
                    // length, not counting the quotes.
                    Match m = matcher.Match(doc, currentIndex);
                    if (m.Success && m.Index == currentIndex)
                    {
                        valueRange = new int[] { m.Groups["g"].Index, m.Groups["g"].Length };
                    }
                }
            }
            return valueRange;
        }
        /// <summary>
        /// Get the initial tag index.
        /// </summary>
        /// <param name="doc">Current text to analyze.</param>
        /// <param name="currentIndex">Current position of the cursor.</param>
        /// <returns>The start index of the tag.</returns>
        public int GetInitTagIndex(string doc, int currentIndex)
        {
            int initIndex = -1;
            if (currentIndex > 0)
                for (int i = currentIndex - 1; i >= 0 && doc[i] != '>'; i--)
                    if (doc[i] == '<')
                    {
                        initIndex = i;
                        break;
                    }
            return initIndex;
        }
        /// <summary>
        /// Checks if the cursor is in the end tag or not. 
        /// </summary>
        /// <param name="doc">Current text to analyze.</param>
        /// <param name="currentIndex">Current position of the cursor.</param>
        /// <returns>Returns True if the cursor index is in an end tag.</returns>
        public bool IsIndexAtEndTag(string doc, int currentIndex)
        {
            bool isEndTag = false;
            if(currentIndex >= 0 && currentIndex < doc.Length)
            {
                int i = currentIndex;
                // The flag ends up true only when the character just after '<' is '/', because
                // each step overwrites it; the scan also gives up at a line break or '>'.
                do
                {
                    if (doc[i] == '<') { break; }
                    isEndTag = doc[i] == '/';
                    i--;
                } while (i >= 0 && doc[i] != '\n' && doc[i] != '>');
            }
            return isEndTag;
        }

        /// <summary>
        /// Same backward scan as IsIndexAtEndTag, but checks for '!' (comments and doctypes) or '%'
        /// (server directives) just after '&lt;'.
        /// </summary>
        public bool IsIndexAtCommentDoctypeorDirectiveTag(string doc, int currentIndex)
        {
            bool isCommentDoctypeorDirectiveTag = false;
            if (currentIndex >= 0 && currentIndex < doc.Length)
            {
                int i = currentIndex;
                do
                {
                    if (doc[i] == '<') { break; }
                    isCommentDoctypeorDirectiveTag = doc[i] == '!' || doc[i] == '%';
                    i--;
                } while (i >= 0 && doc[i] != '\n' && doc[i] != '>');
            }
            return isCommentDoctypeorDirectiveTag;
        }
        private AspNetElement GetDocumentFromString(string documentText, MessagingManager messagingManager)
        {
            XmlDocument doc = ParserFunctions.ParseASPToXml(documentText, messagingManager);
            // Registers element readers before ReadFrom converts the parsed XML into elements.
            SimpleHtmlRepresentationReadCodeReg.RegisterElements();
            return (Zenletia.Aggiorno.AspNet.AspNetElement)AspNetElement.ReadFrom(doc.DocumentElement);
        }

        private TextRange CreateRangeForTagWithoutEndTokenInformation(BaseHtmlElement baseElement,ref Point point, string newVariable)
        {
            PositionDecoration firstElementDecoration = SimpleAstUtils.GetPositionDecoration(baseElement);
            // The range starts at the cursor and ends at the end of the element's opening token,
            // using the same row and column shift as PerformCaptureChildElements.
            return new TextRange(point.X,
                                 point.Y,
                                 firstElementDecoration.InitialEndRow + point.X - 1,
                                 firstElementDecoration.InitialEndCol + (firstElementDecoration.InitialEndRow == firstElementDecoration.InitialStartRow ? point.Y : 0),
                                 newVariable);
        }
    }
}
