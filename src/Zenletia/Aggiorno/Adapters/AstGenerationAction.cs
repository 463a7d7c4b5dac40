/*
 * Parses one stored text item into XML and stores the result for later workflow steps. Execute
 * reads the required content item named by elementName and parses its string content through the
 * base class's whole-document ParseInput path. It writes the resulting XML into a string and
 * stores that under /intermediate/input/ followed by the item's name. The two string setters turn
 * a flag on only for the exact lowercase text "true".
 */
using System.IO;
using System.Xml;

using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;

using Zenletia.Aggiorno.Adapters.Properties;
using System;

namespace Zenletia.Aggiorno.Adapters
{
    [System.Serializable]
    public class AstGenerationAction : BaseParserWorkflowAction
    {
        bool fragmentParsing;
        bool generateCdata;

        public AstGenerationAction()
            : base()
        {
            this.fragmentParsing = false;
        }

        /// <summary>
        /// Leaves fragmentParsing at its default of false.
        /// </summary>
        public AstGenerationAction(bool tolerant)
            : base()
        {
            this.Tolerant = tolerant;
        }

        public void setFragmentParsing(string val)
        {
            this.fragmentParsing = val == "true" ? true : false;
        }

        public void setGenerateCdata(string value)
        {
            this.generateCdata = (value == "true");
        }

        public override void Execute(ExecutionState executionState, string elementName)
        {
            var builder = new StringWriter();
            // Entitize writes line breaks inside text as character references, so they keep their
            // exact form in the stored XML string.
            var writer = XmlWriter.Create(builder, new XmlWriterSettings { NewLineHandling = NewLineHandling.Entitize });

            var contentItem = MemoryStorageUtils.RetrieveRequired(executionState.Storage, elementName);
            using (var iStream = IOUtils.StringToUTF8Stream(((IContentItem<string>)contentItem).Content))
            {
                ParseInput(elementName, writer, iStream, executionState);
            }
            // Close flushes the writer; without it builder.ToString() could miss buffered output.
            writer.Close();
            MemoryStorageUtils.CreateContentItemWithPath("/intermediate/input/" + MemoryStorageUtils.ItemName(elementName), builder.ToString(), executionState.Storage);
            return;
        }
    }
}
