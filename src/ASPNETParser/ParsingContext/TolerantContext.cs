using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ASPNETParser.HtmlDom.HtmlSoup;
using ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance;
using ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance.Scopes;

namespace ASPNETParser.ParsingContext
{
    /// <summary>
    /// Accepts markup with nesting errors: the checker does no checking and the scopes it would
    /// report are not turned into an exception.
    /// </summary>
    public class TolerantContext : ParseContext
    {
        /// <summary>
        /// Static, so every TolerantContext shares one checker instance.
        /// </summary>
        private static readonly IStructureToleranceChecker structureChecker = new ShuffledTagTolerantMatcher();

        public TolerantContext(Stream newInput, string newInputID, HtmlDefaultCollector newDefaultCloserVisitor)
            : base(newInput, newInputID, newDefaultCloserVisitor)
        { /*OK*/ }

        public TolerantContext(Stream newInput, string newInputID, XmlWriter newWriter, HtmlDefaultCollector newDefaultCloserVisitor)
            : base(newInput, newInputID, newWriter, newDefaultCloserVisitor)
        { /*OK*/ }

        public override IStructureToleranceChecker StructureChecker
        {
            get { return structureChecker; }
        }

        /// <summary>
        /// Ignores the scopes, so the parse goes on; a subclass whose checker does check reads
        /// them back from StructureChecker afterwards.
        /// </summary>
        public override Action<List<Scope>> CreateException
        {
            get { return IgnoreScopes; }
        }

        void IgnoreScopes(List<Scope> scopes)
        {
        }
    }
}
