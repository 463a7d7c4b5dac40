using System.IO;
using System.Xml;
using ASPNETParser.HtmlDom.HtmlSoup;
using ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance;

namespace ASPNETParser.ParsingContext
{
    /// <summary>
    /// Any parse context that needs to check the whole document only for the shuffled tag structure errors
    /// </summary>
    public class IntolerantDetectorContext : TolerantContext
    {
        public IntolerantDetectorContext(Stream newInput, string newInputID, XmlWriter newWriter, HtmlDefaultCollector newDefaultCloserVisitor)
            : base(newInput, newInputID, newWriter, newDefaultCloserVisitor)
        {
        }

        /// <summary>
        /// One checker instance per context, so its state belongs to a single document.
        /// </summary>
        private readonly IStructureToleranceChecker structureChecker = new ShuffledTagDetectorTolerantMatcher();

        public override IStructureToleranceChecker StructureChecker
        {
            get { return structureChecker; }
        }
    }
}
