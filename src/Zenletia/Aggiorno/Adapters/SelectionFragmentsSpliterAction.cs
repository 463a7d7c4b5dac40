/*
 * Splits selected ranges of stored source files into separately parsed XML fragments. Execute
 * reads a required selected-file-fragments document, then loads each listed file's text from
 * /Source/<name>. For each selection it cuts out the range and names it with the file name plus a
 * counter that starts at 1 for every file. It parses that text as a fragment starting at the
 * selection's start line and column. It then adds decorations for the original position and the
 * selection's parameters. Each result is stored under /intermediate/selection/ followed by the
 * sequence name.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;

using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Schemas;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.PrettyPrinters;
using ASPNETParser;

namespace Zenletia.Aggiorno.Adapters
{
    [System.Serializable]
    public class SelectionFragmentsSpliterAction : BaseParserWorkflowAction
    {
        /// <summary>
        /// Uses the Aggiorno schema namespace manager to find and fetch an existing
        /// TransformationParametersDecoration in a parsed fragment.
        /// </summary>
        private XmlDomAspNetDocumentHelper xmlDomHelper = new XmlDomAspNetDocumentHelper(NSManagerFactory.CreateAggiornoSchemasNSManager(new NameTable()));

        private string sourceFilesFolder;

        public SelectionFragmentsSpliterAction()
            : base()
        {
            this.sourceFilesFolder = "/Source";
        }

        /// <summary>
        /// Appends the counter directly, so "a.aspx" with 2 gives "a.aspx2". The base class strips
        /// these digits again when it looks up an original name.
        /// </summary>
        private static string CreateSequenceName(string name, int i)
        {
            return name + i;
        }
        
        private static string ExtractFragment(string content, IRangeType range)
        {
            // Arguments go column first, then line, and the end column is passed one lower: a
            // range ending at column 10 reaches ExtractStringFromString as 9.
            return TextExtractionUtilities.ExtractStringFromString(range.StartColumn, range.StartLine, range.EndColumn - 1, range.EndLine, string.Empty, content);
        }

        /// <summary>
        /// Virtual so derived actions can change how a fragment is parsed and stored; the result is
        /// written through executionState.Storage.
        /// </summary>
        protected virtual void CreateAndStoreMember(string sequenceElementName, string memberContent, ISelection selection, ExecutionState executionState, IMemoryStorage storage)
        {
            var builder = new StringWriter();
            // Disposing the writer at the end of this block flushes it, so builder holds the full
            // XML before ToString at the store step.
            using (var writer = XmlWriter.Create(builder, new XmlWriterSettings { NewLineHandling = NewLineHandling.Entitize }))
            using (var stream = IOUtils.StringToUTF8Stream(memberContent))
            {   
                // The selection's start position is passed, so ParseInput takes the fragment path
                // unless both values are -1.
                var document = this.ParseInput(sequenceElementName, stream, selection.TheRange.StartLine, selection.TheRange.StartColumn, executionState);
                this.PostProcessParsedDocument(document, selection);
                document.WriteTo(writer);
            }
            MemoryStorageUtils.CreateContentItemWithPath("/intermediate/selection/" + MemoryStorageUtils.ItemName(sequenceElementName), builder.ToString(), executionState.Storage);
        }

        protected void PostProcessParsedDocument(XmlDocument parsedDocument, ISelection selection)
        {
            IRangeType range = selection.TheRange;
            XmlElement decs;
            // An existing decs is reused only if it is the root's first child with local name decs
            // in urn:xhtml.ais and the root has more than one child. Otherwise a new decs is
            // placed first, or appended to an empty root.
            if (parsedDocument.DocumentElement != null && parsedDocument.DocumentElement.ChildNodes.Count > 1 && parsedDocument.DocumentElement.ChildNodes[0] is XmlElement && parsedDocument.DocumentElement.ChildNodes[0].LocalName == "decs" && parsedDocument.DocumentElement.ChildNodes[0].NamespaceURI == "urn:xhtml.ais")
            {
                decs = (XmlElement)parsedDocument.DocumentElement.ChildNodes[0];
            }
            else
            {
                decs = parsedDocument.CreateElement("decs", "urn:xhtml.ais");
                if (parsedDocument.DocumentElement.ChildNodes.Count > 0)
                {
                    parsedDocument.DocumentElement.InsertBefore(decs, parsedDocument.DocumentElement.ChildNodes[0]);
                }
                else
                {
                    parsedDocument.DocumentElement.AppendChild(decs);
                }
            }

            // Built before the HasTransformationParametersDecoration check, but
            // CreateParametersDecorationForSelection does not insert a new element, so the check
            // still sees only what the parser produced.
            XmlElement parameters = this.CreateParametersDecorationForSelection(parsedDocument, selection);
            XmlElement position = CreateOriginalPositionDecoration(parsedDocument, range.StartLine, range.StartColumn, range.EndLine, range.EndColumn);
            // The position decoration is appended after any children decs already has.
            decs.AppendChild(position);

            if (!xmlDomHelper.HasTransformationParametersDecoration(parsedDocument))
            {
                // A pre-existing parameters decoration received the new Parameter elements in
                // place, so only a newly created one needs attaching here.
                decs.AppendChild(parameters);
            }
        }

        private XmlElement CreateParametersDecorationForSelection(XmlDocument parsedDocument, ISelection selection)
        {
            XmlElement result;
            if (this.xmlDomHelper.HasTransformationParametersDecoration(parsedDocument))
            {
                result = xmlDomHelper.GetTransformationParametersDecoration(parsedDocument);
            }
            else
            {
                result = parsedDocument.CreateElement("TransformationParametersDecoration", "urn:deco.ais");
            }
            return AddParametersToParametersDecoration(parsedDocument, selection, result);
        }

        private static XmlElement AddParametersToParametersDecoration(XmlDocument parsedDocument, ISelection selection, XmlElement result)
        {
            // One Parameter per selection parameter, in list order. An empty list still yields an
            // empty decoration element.
            foreach (IParameter parameter in selection.ParametersList)
            {
                XmlElement p = parsedDocument.CreateElement("Parameter", "urn:deco.ais");
                p.SetAttribute("Name", parameter.Name);
                p.SetAttribute("Value", parameter.Value);
                result.AppendChild(p);
            }
            return result;
        }

        /// <summary>
        /// PositionDecoration in urn:xhtml.ais is wrapped by OriginalPositionDecoration in
        /// urn:deco.ais. The raw range values are stored, with EndColumn not reduced as it is for
        /// extraction. For example, 3,5 to 4,2 gives initialStartRow 3, initialStartCol 5,
        /// initialEndRow 4 and initialEndCol 2.
        /// </summary>
        private static XmlElement CreateOriginalPositionDecoration(XmlDocument parsedDocument, int startLine, int startColumn, int endLine, int endColumn)
        {
            // <decs>
            XmlElement originalPositionDecoration = parsedDocument.CreateElement("OriginalPositionDecoration", "urn:deco.ais");
            XmlElement positionDecoration = parsedDocument.CreateElement("PositionDecoration", "urn:xhtml.ais");
            originalPositionDecoration.AppendChild(positionDecoration);
            positionDecoration.SetAttribute("initialStartRow", startLine.ToString());
            positionDecoration.SetAttribute("initialStartCol", startColumn.ToString());
            positionDecoration.SetAttribute("initialEndRow", endLine.ToString());
            positionDecoration.SetAttribute("initialEndCol", endColumn.ToString());
            // </decs>
            return originalPositionDecoration;
        }

        public override void Execute(ExecutionState executionState, string elementName)
        {
            // elementName names the selected-ranges document, not a source file.
            var rangesItem = Zenletia.Aggiorno.Core.Common.MemoryStorage.MemoryStorageUtils.RetrieveRequired(executionState.Storage, elementName);
            var ranges = SelectedFileFragmentsType.Read(((IContentItem<string>)rangesItem).Content);

            foreach (IFileType file in ranges.FileList)
            {
                // Each file's text is looked up under sourceFilesFolder, which the constructor
                // sets to /Source.
                IStorageItem contentItem = 
                    MemoryStorageUtils.
                        RetrieveRequired(executionState.Storage, MemoryStorageUtils.PathCombine(this.sourceFilesFolder, file.Name));
                
                string contents = ((IContentItem<string>)contentItem).Content;

                // The counter restarts for each file and is pre-incremented, so the first
                // selection of every file gets suffix 1.
                int i = 0;
                foreach (ISelection selection in file.SelectionsList)
                {
                    IRangeType selectionRange = selection.TheRange;
                    string memberContent = ExtractFragment(contents, selectionRange);
                    string sequenceElementName = CreateSequenceName(file.Name, ++i);
                    CreateAndStoreMember(sequenceElementName, memberContent, selection, executionState, executionState.Storage);
                }
            }
        }
    }
}
