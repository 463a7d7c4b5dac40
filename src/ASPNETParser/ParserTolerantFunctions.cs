using System;
using System.Collections.Generic;

using System.Xml;
using System.IO;
using ASPNETParser.HtmlDom;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using Zenletia.Aggiorno.Core.Common;
using Zenletia.Aggiorno.Core.Common.Collections;
using Zenletia.Aggiorno.Core.Common.Utils;
using ASPNETParser.HtmlDom.HtmlSoup;
using ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance.Scopes;
using ASPNETParser.ParsingContext;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace ASPNETParser
{
    /// <summary>
    /// Entry points for parsing in tolerant mode, where malformed nesting is repaired instead of
    /// rejected.
    /// </summary>
    public static class ParserTolerantFunctions
    {
        /// <summary>
        /// Largest count of fixable scopes seen so far; static, so it carries over between calls
        /// and documents.
        /// </summary>
        static int maxFixableScopes = 0;

        /// <summary>
        /// Parses asp.net source code to Xml using tolerant mode
        /// </summary>
        /// <param name="input">Input stream containing the asp source code.</param>
        /// <param name="inputID">Input identifier that could be used for error producing locations.</param>
        /// <returns>An Xml document of the asp.net source code.</returns>
        /// <exception cref="TextParseSyntaxErrorException">This exception is thrown when a syntax error is found whithin the development
        /// environment.</exception>
        /// <exception cref="TextParseException">This exception is thrown when a parsing mismatch is found during the parsing process.</exception>
        public static XmlDocument ParseASPToXml(Stream input, string inputID, MessagingManager messagingManager)
        {
            return ParserBasicFunctions.ParseASPToXml(new TolerantContext(input, inputID, new HtmlDefaultCollector()), messagingManager);
        }

        /// <summary>
        /// Wraps the stream in the shared XML writer and passes it to the writer overload.
        /// </summary>
        public static XmlDocument ParseASPToXml(Stream input, string inputID, Stream output, MessagingManager messagingManager)
        {
            return ParseASPToXml(input, inputID, ParserBasicFunctions.CreateXmlWriter(output), messagingManager);
        }

        public static XmlDocument ParseASPToXml(Stream input, string inputID, XmlWriter writer, MessagingManager messagingManager)
        {
            return ParserBasicFunctions.ParseASPToXml(new TolerantContext(input, inputID, writer, new HtmlDefaultCollector()), messagingManager);
        }

        /// <summary>
        /// Stream overload; it creates the writer and passes it on.
        /// </summary>
        public static XmlDocument ParseASPToXmlShuffledFix(Stream input, string inputID, Stream output, MessagingManager messagingManager)
        {
            return ParseASPToXmlShuffledFix(input, inputID, ParserBasicFunctions.CreateXmlWriter(output), messagingManager);
        }
        /// <summary>
        /// Parses, then repeats collapse, check and fix until no shuffled tags remain, and only
        /// then decorates and writes the XML.
        /// </summary>
        public static XmlDocument ParseASPToXmlShuffledFix(Stream input, string inputID, XmlWriter writer, MessagingManager messagingManager)
        {
            TolerantContext context = new IntolerantDetectorContext(input, inputID, writer, new HtmlDefaultCollector());
            context.Doc = ParserBasicFunctions.ParseASP(context, messagingManager);

            List<Scope> processedScopes = new List<Scope>();
            List<Scope> failedScopes = new List<Scope>();
            while (true)
            {
                // Collapse runs on every pass, so the checker sees the tree as left by the
                // previous fix.
                ParserBasicFunctions.CollapseInDom(context);
                if (!context.StructureChecker.HasShuffledTags)
                {
                    return ParserBasicFunctions.DecorateAndWriteXml(context);
                }
                // Throws instead of returning null when no new scope is left, so this loop cannot
                // spin forever on a scope it cannot fix.
                Scope s = GetNextFixableScope(context.StructureChecker.ScopedShuffled.Scoped, processedScopes, failedScopes);
                FixScopeOfShuffled(s);
                // Recorded so the same scope, found equal again later, is not picked a second
                // time.
                processedScopes.Add(s);
            }
        }

        /// <summary>
        /// Returns the first fixable scope not yet processed. A scope found again after processing
        /// goes into FailedScopes once.
        /// </summary>
        private static Scope GetNextFixableScope(List<Scope> FixableScopes, List<Scope> processedScopes, List<Scope> FailedScopes)
        {
            // Only grows, never resets: the limit tracks the largest list seen so far.
            if (FixableScopes != null && FixableScopes.Count > maxFixableScopes)
            {
                maxFixableScopes = FixableScopes.Count;
            }
            // Guard against runaway loops: with at most 3 scopes seen, more than 3000 processed
            // scopes throws with a dump of the current scopes.
            if (maxFixableScopes > 0 && processedScopes.Count > 1000 * maxFixableScopes)
            {
                throw new Exception(ParserBasicFunctions.XmlToString(ScopeCollector.CreateXmlFromScopes(FixableScopes)));
            }
            foreach (Scope scope in FixableScopes)
            {
                if (processedScopes.FindIndex(delegate(Scope current)
                {
                    return current.Equals(scope);
                }) == -1)
                {
                    return scope;
                }
                // Processed but still shuffled: recorded once as failed, so the exception below
                // lists every failed scope without duplicates.
                if (FailedScopes.FindIndex(delegate(Scope current)
                {
                    return current.Equals(scope);
                }) == -1)
                {
                    FailedScopes.Add(scope);
                }
            }
            // Every candidate was already processed, so none can be fixed; the message holds the
            // failed scopes as XML.
            throw new Exception(ParserBasicFunctions.XmlToString(ScopeCollector.CreateXmlFromScopes(FailedScopes)));
        }

        /// <summary>
        /// Rebuilds the scope's flattened elements in a scratch document, corrects their order
        /// there, and swaps the result in for the deepest common ancestor.
        /// </summary>
        private static void FixScopeOfShuffled(Scope scope)
        {
            HtmlElement deepest = scope.DeepestCommonAncestor;
            // The parent is read before the replacement, because afterwards deepest is no longer
            // in the tree.
            HtmlElement parent = deepest.Parent;

            HtmlDocument dummyDoc = new HtmlDocument(new ElementSequence(scope.FlattenScope));

            TagShufflingCorrector corrector = new TagShufflingCorrector(dummyDoc);
            corrector.Correct();

            // Replaces the single ancestor with the corrected element list, which may hold several
            // elements.
            parent.ReplaceChild(deepest, dummyDoc.Elements);
        }

        /// <summary>
        /// Parses asp.net source code to Xml using tolerant mode and decorating any shuffled tag.
        /// </summary>
        /// <remarks>
        /// A shuffled report will be placed on top of the xhtml code using the directive "aspNetShuffledReportDirective"
        /// as follow: <![CDATA[ <%@ aspNetShuffledReportDirective %>]]>
        /// </remarks>
        /// <param name="input">Input stream containing the asp source code.</param>
        /// <param name="id">Input identifier that could be used for error producing locations.</param>
        /// <param name="output">Xml parsing result.</param>
        public static void ParseShuffledToXmlReport(Stream input, string id, Stream output, MessagingManager messagingManager)
        {
            TolerantContext context = new TolerantContext(input, id, new HtmlDefaultCollector());
            HtmlDocument doc = ParserBasicFunctions.ParseASPToClosedTagDom(context, messagingManager);
            // The writer is closed here, so the output stream cannot be written to through it
            // afterwards.
            XmlWriter writer = ParserBasicFunctions.CreateXmlWriter(output);
            XmlDocument outputDoc = context.StructureChecker.ReportShuffledTags(doc);
            outputDoc.WriteContentTo(writer);
            writer.Close();
        }

    }
}
