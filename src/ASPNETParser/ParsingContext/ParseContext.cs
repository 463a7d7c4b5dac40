/*
 * Bundles what one parse run needs: the input stream and its identifier, an optional output stream
 * and XmlWriter, the document, a default collector, and a starting line and column that default to
 * ParserBase.NoOffset. Every constructor ends up in the one taking offsets, and the variants then
 * set the document, collector or writer; Output is set only through its property. Subclasses
 * supply a structure checker and an action over scope lists. The intolerant contexts use a shared
 * HtmlShuffledTagMatcher and turn the scopes into XML text that is thrown as an exception whose
 * type CreateIntolerantException decides.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ASPNETParser;
using ASPNETParser.HtmlDom.HtmlSoup;
using ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance;
using ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance.Scopes;
using ASPNETParser.HtmlDom;
using ASPNETParser.HtmlDom.HtmlStructure;

using ParserCommon;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace ASPNETParser.ParsingContext
{
    public abstract class ParseContext
    {
        private Stream input;
        private string inputID;
        private Stream output;
        private XmlWriter writer;
        private HtmlDocument doc;
        private HtmlDefaultCollector defaultCloserVisitor;
        private int startLine = ParserBase.NoOffset;
        private int startColumn = ParserBase.NoOffset;

        protected ParseContext(Stream newInput, string newInputID)
            :
                this(newInput, newInputID, ParserBase.NoOffset, ParserBase.NoOffset)
        { /*NOOP*/ }

        /// <summary>
        /// Offsets are stored before the streams; constructors without offset parameters pass
        /// NoOffset for both.
        /// </summary>
        protected ParseContext(Stream NewInput, string NewInputID, int startLine, int startColumn)
        {   
            this.startLine = startLine;
            this.startColumn = startColumn;
            Input = NewInput;
            InputID = NewInputID;
        }

        protected ParseContext(Stream NewInput, string NewInputID, HtmlDocument NewDoc)
            :
                this(NewInput, NewInputID)
        {
            Doc = NewDoc;
        }

        protected ParseContext(Stream NewInput, string NewInputID, HtmlDefaultCollector NewDefaultCloserVisitor)
            :
                this(NewInput, NewInputID)
        {
            DefaultCloserVisitor = NewDefaultCloserVisitor;
        }

        /// <summary>
        /// Chains through the collector constructor and then sets the writer, so the document stays
        /// unset.
        /// </summary>
        protected ParseContext(Stream NewInput, string NewInputID, XmlWriter NewWriter, HtmlDefaultCollector NewDefaultCloserVisitor)
            :
                this(NewInput, NewInputID, NewDefaultCloserVisitor)
        {
            Writer = NewWriter;
        }
        
        protected ParseContext(Stream NewInput, string NewInputID, XmlWriter NewWriter, HtmlDocument NewDoc)
            :
                this(NewInput, NewInputID)
        {
            Doc = NewDoc;
            Writer = NewWriter;
        }

        public int StartLine
        {
            get { return startLine; }
            set { startLine = value; }
        }

        public int StartColumn
        {
            get { return startColumn; }
            set { startColumn = value; }
        }

        public Stream Input
        {
            get { return input; }
            set { input = value; }
        }

        public Stream Output
        {
            get { return output; }
            set { output = value; }
        }

        public string InputID
        {
            get { return inputID; }
            set { inputID = value; }
        }

        public XmlWriter Writer
        {
            get { return writer; }
            set { writer = value; }
        }

        public HtmlDefaultCollector DefaultCloserVisitor
        {
            get { return defaultCloserVisitor; }
            set { defaultCloserVisitor = value; }
        }

        public HtmlDocument Doc
        {
            get { return doc; }
            set { doc = value; }
        }

        public abstract IStructureToleranceChecker StructureChecker
        {
            get;
        }

        public abstract Action<List<Scope>> CreateException
        {
            get;
        }
    }

    
    public class IntolerantContext : ParseContext
    {
        /// <summary>
        /// Static, so every IntolerantContext and every derived context shares one checker
        /// instance.
        /// </summary>
        private static readonly IStructureToleranceChecker structureChecker = new HtmlShuffledTagMatcher();
        public IntolerantContext(Stream NewInput, string NewInputID, HtmlDocument NewDoc)
            : base(NewInput, NewInputID, NewDoc)
        { /*OK*/ }

        public IntolerantContext(Stream newInput, string newInputID, XmlWriter newWriter, HtmlDefaultCollector newDefaultCloserVisitor) 
            : base(newInput, newInputID, newWriter, newDefaultCloserVisitor)
        { /*OK*/ }

        public IntolerantContext(Stream newInput, string newInputID, XmlWriter newWriter, HtmlDocument newDoc) 
            : base(newInput, newInputID, newWriter, newDoc)
        { /*OK*/ }

        public IntolerantContext(Stream newInput, string newInputID, HtmlDefaultCollector newDefaultCloserVisitor)
            : base(newInput, newInputID, newDefaultCloserVisitor)
        { /*OK*/ }

        /// <summary>
        /// Only builds the exception; ThrowIntolerantException does the throwing, and
        /// IntolerantCrashContext overrides this method to change the exception type.
        /// </summary>
        public virtual Exception CreateIntolerantException(string message)
        {
            return new PreprocessingRequiredException(message);
        }

        /// <summary>
        /// Never returns normally: the scopes become an XML document, which is serialized to a
        /// string and thrown as the message of the exception from CreateIntolerantException.
        /// </summary>
        void ThrowIntolerantException(List<Scope> scopes)
        {
            XmlDocument xml = ScopeCollector.CreateXmlFromScopes(scopes);
            string message = ParserBasicFunctions.XmlToString(xml);
            throw CreateIntolerantException(message);
        }
        
        public override IStructureToleranceChecker StructureChecker
        {
            get { return structureChecker; }
        }

        public override Action<List<Scope>> CreateException
        {
            // The method group becomes a delegate bound to this instance. Because
            // CreateIntolerantException is virtual, an IntolerantCrashContext throws its plain
            // Exception instead of PreprocessingRequiredException.
            get { return ThrowIntolerantException; }
        }
    }

    /// <summary>
    /// Used to produce translators that throw ugly ashx exceptions when encountering structural errors in HTML documents.
    /// </summary>
    public class IntolerantCrashContext : IntolerantContext
    {
        public IntolerantCrashContext(Stream newInput, string newInputID, XmlWriter writer, HtmlDocument newDoc)
            : base(newInput, newInputID, writer, newDoc)
        { /*OK*/ }

        /// <summary>
        /// IntolerantContext has no constructor taking both a document and a collector, so the
        /// document goes through the base chain and the collector is assigned afterwards.
        /// </summary>
        public IntolerantCrashContext(Stream newInput, string newInputID, XmlWriter writer, HtmlDocument newDoc, HtmlDefaultCollector newDefaultCloserVisitor)
            : this(newInput, newInputID, writer, newDoc)
        {
            DefaultCloserVisitor = newDefaultCloserVisitor;
        }

        public override Exception CreateIntolerantException(string message)
        {
            return new Exception(message);
        }
    }
  
}
