/*
 * Base class for workflow actions that turn ASP.NET-style markup into an XmlDocument. ParseInput
 * passes -1 for both start line and start column to choose a whole-document parse. Any other start
 * position chooses a fragment parse. The tolerant flag switches both kinds of parse to the
 * tolerant parser. Before parsing, the stored /Ranges/SelectedRanges.xml may map the item's name
 * to an OriginalName. When it does, the parser and the messaging manager see that external name
 * instead. The document then gets the storage name in a fileName attribute and a sourceFileName
 * parameter decoration.
 */
using System;
using System.Xml;
using System.IO;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Schemas;
using Zenletia.Aggiorno.Core.Common.Utils;
using ASPNETParser;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Adapters
{
    [System.Serializable]
    public abstract class BaseParserWorkflowAction : WorkflowAction
    {
        #region Private / Protected / Internal members and methods

        /// <summary>
        /// Tolerant exposes this flag with a protected setter, and setTolerant sets it from the
        /// text "true", ignoring case.
        /// </summary>
        protected bool tolerant = false;

        public bool Tolerant
        {
            get { return tolerant; }
            protected set { tolerant = value; }
        }

        private XmlDocument ParseInputToXmlDocument(string fileName, Stream input, MessagingManager messagingManager)
        {
            XmlDocument xmlDoc;
            // The strict parser handles normal input, and the tolerant ParseASPToXmlShuffledFix is
            // used when tolerant is set; neither call is given an XmlWriter.
            if (!this.tolerant)
                xmlDoc = ParserFunctions.ParseASPToXml(input, fileName, (XmlWriter)null, messagingManager);
            else
                xmlDoc = ParserTolerantFunctions.ParseASPToXmlShuffledFix(input, fileName, (XmlWriter)null, messagingManager);
            return xmlDoc;
        }

        internal System.Xml.XmlDocument ParseInputFragmentToXmlDocument(string fileName, Stream input, int startLine, int startColumn, MessagingManager messagingManager)
        {
            // In tolerant mode the start line and start column are not passed on, so the fragment
            // goes through the same call as a whole document.
            if(tolerant)
                return ParserTolerantFunctions.ParseASPToXmlShuffledFix(input, fileName, (XmlWriter)null, messagingManager); 
            return ParserBasicFunctions.ParseASPFragmentToXml(input, fileName, startLine, startColumn, messagingManager);            
        }

        #endregion

        #region Protected Methods

        protected void ParseInput(string fileName, XmlWriter writer, Stream input, ExecutionState state)
        {
            XmlDocument document = this.ParseInput(fileName, input, state);
            // The parsed DOM is written out only here; invalid surrogate pairs surface during this
            // write as ArgumentException.
            try{
                document.WriteTo(writer);
            }
            //This exception may happen when parsing the xml and there are issues with the unicode values/encoding
            catch (ArgumentException ae)
            {
                // These two surrogate errors are recognised by their message text and become
                // InvalidInputDocumentException. Every other ArgumentException is rethrown
                // unchanged by the bare throw, which keeps its stack trace.
                if (ae.Message.Contains("Missing a low surrogate character") || ae.Message.Contains("Invalid high surrogate character"))
                    throw new Zenletia.Aggiorno.Core.Common.Utils.InvalidInputDocumentException("Document contains invalid characters");
                else
                {
                    throw;
                }
            }
        }

        protected XmlDocument ParseInput(string fileName, Stream input, ExecutionState state)
        {
            // The pair -1, -1 is the sentinel that the five-argument overload reads as "parse the
            // whole document".
            return ParseInput(fileName, input, -1, -1, state);
        }

        protected XmlDocument ParseInput(string fileName, Stream input, int startLine, int startColumn, ExecutionState executionState)
        {
            string originalFileName = fileName;
            string externalFileName = null;
            // The lookup uses the item name, not the full storage path; the assignment inside the
            // condition keeps the name for the later steps.
            if ((externalFileName = GetExternalNameIfAvailable(MemoryStorageUtils.ItemName(fileName), executionState)) != null)
            {
                fileName = externalFileName;
                executionState.MessagingManager.CurrentFilePath = externalFileName;
            }

            // Only the exact pair -1, -1 picks the whole-document parse; a single -1 still goes to
            // the fragment parser.
            XmlDocument document = (startLine == -1 && startColumn == -1) ? ParseInputToXmlDocument(fileName, input, executionState.MessagingManager) : ParseInputFragmentToXmlDocument(fileName, input, startLine, startColumn, executionState.MessagingManager);

            if (externalFileName != null)
            {
                // The parser saw the external name, so the storage name passed in is written back
                // onto the root element.
                document.DocumentElement.SetAttribute("fileName", originalFileName);
                //Add Decoration
                AddOriginalFilenameParameter(document, externalFileName);
            }

            return document;

        }

        /// <summary>
        /// Reuses a TransformationParametersDecoration child of decs, matched by local name in any
        /// namespace, or creates one in urn:deco.ais. Each call appends a new sourceFileName
        /// Parameter.
        /// </summary>
        private void AddOriginalFilenameParameter(XmlDocument document, String name){
            XmlNode decs = GetDecorationsForDocument(document);
            XmlNode tpd = decs.SelectSingleNode("./*[local-name() = 'TransformationParametersDecoration']");
            if (tpd == null)
            {
                tpd = document.CreateElement("TransformationParametersDecoration", "urn:deco.ais");
                decs.AppendChild(tpd);

            }
            XmlElement param = document.CreateElement("Parameter", "urn:deco.ais");
            tpd.AppendChild(param);
            param.SetAttribute("Name", "sourceFileName");
            param.SetAttribute("Value", name);
        }

        /// <summary>
        /// decs is searched only among the root's direct children, by local name. A new one is
        /// inserted as the first child so decorations come before the content.
        /// </summary>
        private static XmlNode GetDecorationsForDocument(XmlDocument document)
        {
            XmlNode result = document.DocumentElement.SelectSingleNode("./*[local-name() = 'decs']");
            if (result == null)
            {
                result = document.CreateElement("decs", "urn:xhtml.ais");
                if (document.DocumentElement.ChildNodes.Count > 0)
                {
                    document.DocumentElement.InsertBefore(result, document.DocumentElement.ChildNodes[0]);
                }
                else
                {
                    document.DocumentElement.AppendChild(result);
                }
            }
            return result;
        }   


        private static string GetExternalNameIfAvailable(string encodedName, ExecutionState state)
        {
            string fileName = null;
            SearchResult<IStorageItem> selectedRangesData = state.Storage.Retrieve("/Ranges/SelectedRanges.xml");
            if (selectedRangesData.Found)
            {
                var selectedRangesDoc = new XmlDocument();
                selectedRangesDoc.LoadXml(((IContentItem<string>)selectedRangesData.Element).Content);
                // Sequence names are a file name followed by a counter, as CreateSequenceName
                // builds them, so the trailing digits are stripped: "page.aspx3" becomes
                // "page.aspx". A name that itself ends in digits also loses them, for example
                // "file12" becomes "file".
                encodedName = encodedName.TrimEnd(new []{'0','1','2', '3', '4', '5', '6', '7', '8', '9'});
                // XPath 1.0 string literals have no escape character, so a name containing an
                // apostrophe is wrapped in double quotes instead.
                string nameLiteral = encodedName.Contains("'") ? "\"" + encodedName + "\"" : "'" + encodedName + "'";
                XmlNode fileNode = selectedRangesDoc.SelectSingleNode(string.Format("//*[local-name()='File' and @Name={0}]", nameLiteral));
                if(fileNode != null && fileNode.Attributes["OriginalName"]!=null)
                    fileName = fileNode.Attributes["OriginalName"].Value;
            }
            // Stays null when the ranges item is absent, no File node matches, or the match has no
            // OriginalName attribute.
            return fileName;
        }
        #endregion

        public void setTolerant(string value)
        {
            this.tolerant = value.ToLowerInvariant() == "true";
        }
    }
}
