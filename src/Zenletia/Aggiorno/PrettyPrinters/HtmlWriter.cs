/*
 * Writes HTML, ASP.NET and PHP markup to a TextWriter while tracking the line and column of the
 * last character written. HtmlWriter sends each piece through LineColsCounterTextWriterWrapper,
 * which advances its counters from the text before passing it on, so LastPositionWritten covers
 * all output except WriteRawString. WriteStartTag(string) leaves the start tag open so attributes
 * can follow. A later WriteEndTagDeclaration, or any call that goes through
 * CloseOpenDeclarationIfRequired, then emits the closing ">". Optional callbacks fire around tags
 * and code blocks and receive the current position, and indentation and line breaks are dropped
 * while Preformated is set.
 */
using System;
using System.IO;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    internal class LineColsCounterTextWriterWrapper
    {
        private readonly TextWriter writer;
        private int lines = 1;
        private int cols = 0;
        /// <summary>
        /// Builds a new Pair on each read, so callers hold a snapshot that later writes do not
        /// change.
        /// </summary>
        public Pair<int, int> LastPositionWritten { get { return new Pair<int, int>(this.lines, this.cols); } }

        public LineColsCounterTextWriterWrapper(TextWriter writer)
        {
            this.writer = writer;
        }

        public TextWriter Writer { get { return this.writer; } }

        /// <summary>
        /// Uses the position of content's last character relative to content's own start. If that
        /// character is on content's first line, the columns add to the current count. Otherwise
        /// lines advance by First - 1 and the column resets. With cols at 5, a result of (1,3)
        /// gives cols 8, while (3,2) adds two lines and sets cols to 2.
        /// </summary>
        private void UpdateCount(string content)
        {
            Pair<int, int> lastCharOffset = LineColumnMapper.CoordinatesOfLastChar(content);
            this.lines += lastCharOffset.First - 1;
            if (lastCharOffset.First == 1)
                this.cols += lastCharOffset.Second;
            else
                this.cols = lastCharOffset.Second;
        }

        public void Write(string content)
        {
            // Counters advance before the write, so a failing underlying write still leaves them
            // moved.
            this.UpdateCount(content);
            this.writer.Write(content);
        }

        public void Write(char content)
        {
            this.UpdateCount(content.ToString());
            this.writer.Write(content);
        }

        public void WriteLine()
        {
            this.UpdateCount(Environment.NewLine);
            this.writer.WriteLine();
        }

        public void Close()
        {
            this.writer.Close();
        }

        /// <summary>
        /// Skips UpdateCount, so after this call LastPositionWritten no longer matches the real end
        /// of the output.
        /// </summary>
        public void WriteStringWithoutTracking(string value)
        {
            this.writer.Write(value);
        }

    }

    public class HtmlWriter
    {
        private bool declarationOpen;
        private int indentation;
        private readonly LineColsCounterTextWriterWrapper output;
        private bool preformated;
        private event OnWriterEvent beforeStartTag;
        private event OnWriterEvent afterStartTag;
        private event OnWriterEvent beforeEndTag;
        private event OnWriterEvent afterEndTag;

        /// <summary>
        /// For "before" callbacks the position passed is the end of the output so far, just ahead
        /// of the new markup. For "after" callbacks it includes that markup.
        /// </summary>
        private void FireEvent(OnWriterEvent eventDelegate)
        {
            if (eventDelegate != null)
            {
                eventDelegate(LastPositionWritten);
            }
        }

        public HtmlWriter(TextWriter output)
        {
            this.output = new LineColsCounterTextWriterWrapper(output);
        }

        internal TextWriter InnerWriter { get { return this.output.Writer; } }

        public Pair<int, int> LastPositionWritten { get { return this.output.LastPositionWritten; } }

        /// <summary>
        /// Each nesting level adds three spaces of indentation.
        /// </summary>
        public int IndentFactor { get { return 3; } }

        public bool DeclarationOpen
        {
            get { return declarationOpen; }
            set { declarationOpen = value; }
        }

        public bool Preformated
        {
            get { return preformated; }
            set { preformated = value; }
        }

        /// <summary>
        /// Setting this replaces any earlier handler rather than combining with it, and null turns
        /// the callback off because FireEvent skips null.
        /// </summary>
        public OnWriterEvent BeforeStartTag
        {
            get { return beforeStartTag; }
            set { beforeStartTag = value; }
        }

        public OnWriterEvent AfterStartTag
        {
            get { return afterStartTag; }
            set { afterStartTag = value; }
        }

        public OnWriterEvent BeforeEndTag
        {
            get { return beforeEndTag; }
            set { beforeEndTag = value; }
        }

        public OnWriterEvent AfterEndTag
        {
            get { return afterEndTag; }
            set { afterEndTag = value; }
        }

        public int Indentation
        {
            get { return indentation; }
            set { indentation = value; }
        }

        public void Close()
        {
            output.Close();
        }

        /// <summary>
        /// Both this method and DecreaseIndentation do nothing while Preformated is set. A matching
        /// pair must therefore see the same Preformated value, or Indentation ends up off by 3.
        /// </summary>
        public void IncreaseIndentation()
        {
            if (!Preformated)
                Indentation += IndentFactor;
        }

        public void DecreaseIndentation()
        {
            if (!Preformated)
                Indentation -= IndentFactor;
        }

        /// <summary>
        /// afterStartTag fires here rather than in WriteStartTag, so its position lies just past
        /// the "&gt;".
        /// </summary>
        public void WriteEndTagDeclaration()
        {
            output.Write(">");
            DeclarationOpen = false;
            FireEvent(afterStartTag);
        }

        public void WriteAttribute(string name, string value)
        {
            if (value == "@@@@AISNullValue")
            {
                output.Write(" ");
                output.Write(name);
            }
            else
            {
                if (name == "@@@@AISNullName") 
                { 
                    output.Write(" ");
                    output.Write(value);
                }
                else
                    output.Write(string.Format(" {0}=\"{1}\"", name, value));
            }
        }

        /// <summary>
        /// The tag is left open with no "&gt;" so WriteAttribute calls can follow.
        /// </summary>
        public void WriteStartTag(string tagName)
        {
            this.FireEvent(beforeStartTag);
            output.Write(string.Format("<{0}", tagName));
            DeclarationOpen = true;
        }

        /// <summary>
        /// The open start tag is closed first, so "&lt;p" becomes "&lt;p&gt;" before the end tag.
        /// The end tag is then indented one level less than its content, and no line break is
        /// written, so the caller decides whether it starts a new line.
        /// </summary>
        public void WriteEndTag(string tagName)
        {
            this.CloseOpenDeclarationIfRequired();
            this.DecreaseIndentation();
            this.IndentCode();
            FireEvent(beforeEndTag);
            output.Write(string.Format("</{0}>", tagName));
            FireEvent(afterEndTag);
        }

        public void IndentCode()
        {
            if (!Preformated)
            {
                WriteIndentation(Indentation);
            }
        }

        /// <summary>
        /// Writes one tracked space per unit, and a zero or negative size writes nothing.
        /// </summary>
        public void WriteIndentation(int indentationSize)
        {
            for (int i = 0; i < indentationSize; i++)
                output.Write(' ');
        }

        public void ChangeLine()
        {
            if (!Preformated)
                output.WriteLine();
        }

        public void WriteLiteralString(string text)
        {
            text = FixNewLinesInTextLiteral(text);
            output.Write(text);
        }
        /// <summary>
        /// Only the last '\n' is checked. If the character before it is not '\r', every '\n'
        /// becomes Environment.NewLine. "a\nb" turns into "a" + Environment.NewLine + "b", while
        /// text whose last break is "\r\n", or whose only '\n' is at index 0, is returned
        /// unchanged.
        /// </summary>
        public static string FixNewLinesInTextLiteral(string text)
        {
            int lastNewLineIndex = text.LastIndexOf('\n');
            int usedLastNewLineIndex = lastNewLineIndex;
            if (lastNewLineIndex != -1 && usedLastNewLineIndex > 0 && text[usedLastNewLineIndex - 1] != '\r')
                text = text.Replace("\n", Environment.NewLine);
            return text;
        }

        public void WriteDoctypeString(string value)
        {
            this.FireEvent(beforeStartTag);
            output.Write("<!DOCTYPE ");
            output.Write(value);
            output.Write(">");
            this.FireEvent(afterStartTag);
        }

        /// <summary>
        /// Writes no trailing space, because each WriteAttribute call supplies its own leading
        /// space. Directives fire no callbacks and leave DeclarationOpen untouched.
        /// </summary>
        public void WriteStartDirectiveDeclaration(string directiveName)
        {
            output.Write("<%@ ");
            output.Write(directiveName);
        }

        public void WriteDirectiveDeclaration()
        {
            // "%>" follows the last attribute directly, with no space.
            output.Write("%>");
        }

        /// <summary>
        /// Unlike WriteEndTag(string), this overload neither closes an open declaration nor
        /// indents. Name "Button" with prefix "asp" writes "&lt;/asp:Button&gt;".
        /// </summary>
        public void WriteEndTag(string name, string prefix)
        {
            this.FireEvent(BeforeEndTag);
            output.Write(string.Format("</{1}:{0}>", name, prefix));
            this.FireEvent(AfterEndTag);
        }

        /// <summary>
        /// DeclarationOpen is not set here, so CloseOpenDeclarationIfRequired will not close this
        /// tag. The caller ends it with WriteEndTagDeclaration or WriteSimpleEndDeclarationTag.
        /// </summary>
        public void WriteStartTag(string name, string prefix)
        {
            this.FireEvent(BeforeStartTag);
            output.Write(string.Format("<{1}:{0}", name, prefix));
        }

        public void WriteExpressionCodeBlock(string code)
        {
            this.FireEvent(BeforeStartTag);
            output.Write(string.Format("<%= {0} %>", code));
            this.FireEvent(AfterStartTag);
        }

        public void WriteServerSideComment(string comment)
        {
            this.FireEvent(BeforeStartTag);

            output.Write(string.Format("<%-- {0} --%>", comment));
            this.FireEvent(AfterStartTag);
        }

        /// <summary>
        /// Unlike WriteComment, this pads the text with spaces and does not close an open start tag
        /// first.
        /// </summary>
        public void WriteHtmlComment(string comment)
        {
            output.Write(string.Format("<!-- {0} -->", comment));
        }

        /// <summary>
        /// DeclarationOpen is not cleared here.
        /// </summary>
        internal void WriteSimpleEndDeclarationTag()
        {
            output.Write("/>");
            FireEvent(afterStartTag);
        }

        /// <summary>
        /// Closing any open start tag first puts the text inside the element instead of into the
        /// tag.
        /// </summary>
        public void WriteString(string value)
        {
            this.CloseOpenDeclarationIfRequired();
            output.Write(value);
        }

        public void WriteRawString(string value)
        {
            this.output.WriteStringWithoutTracking (value);
        }

        internal void WriteComment(string comment)
        {
            this.CloseOpenDeclarationIfRequired();
            output.Write(string.Format("<!--{0}-->", comment));
        }

        /// <summary>
        /// Once the declaration is closed, further calls write nothing.
        /// </summary>
        internal void CloseOpenDeclarationIfRequired()
        {
            if (this.DeclarationOpen)
            {
                WriteEndTagDeclaration();
                DeclarationOpen = false;
            }
        }

        /// <summary>
        /// This and the code-block writers below wrap the content in its delimiters with one space
        /// on each side and bracket the write with the start-tag callbacks.
        /// </summary>
        internal void WriteDatabindingCodeBlock(string content)
        {
            FireEvent(beforeStartTag);
            output.Write(string.Format("<%# {0} %>", content));
            FireEvent(afterStartTag);
        }

        internal void WriteStatementsCodeBlock(string content)
        {
            FireEvent(beforeStartTag);
            output.Write(string.Format("<% {0} %>", content));
            FireEvent(afterStartTag);
        }

        internal void WriteShortPHPStatementsCodeBlock(string content)
        {
            FireEvent(beforeStartTag);
            output.Write(string.Format("<? {0} ?>", content));
            FireEvent(afterStartTag);
        }

        internal void WriteShortPHPExpressionCodeBlock(string content)
        {
            FireEvent(beforeStartTag);
            output.Write(string.Format("<?= {0} ?>", content));
            FireEvent(afterStartTag);
        }

        internal void WritePHPStatementsCodeBlock(string content)
        {
            FireEvent(beforeStartTag);
            output.Write(string.Format("<?php {0} ?>", content));
            FireEvent(afterStartTag);
        }

        internal void WriteXMLVersionBlock(string content)
        {
            FireEvent(beforeStartTag);
            output.Write(string.Format("<?xml {0} ?>", content));
            FireEvent(afterStartTag);
        }
    }
}
