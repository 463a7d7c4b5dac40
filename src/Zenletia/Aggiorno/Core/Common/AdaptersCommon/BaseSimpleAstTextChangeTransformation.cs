/*
 * Loads an XML-serialized tree from memory storage, rebuilds it as an element tree, passes the
 * root to a subclass, and stores the text changes it returns back in storage as XML. Execute
 * drives the whole path. Subclasses supply only PerformTransformation and receive the shared
 * ExecutionState. Results are stored under /intermediate/changes/ followed by the item name
 * derived from the input element name.
 */
using Zenletia.Aggiorno.Core.Common.Katalight;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.TextChanges;
using System.IO;

namespace Zenletia.Aggiorno.Core.Common.AdaptersCommon
{
    public abstract class BaseSimpleAstTextChangeTransformation : WorkflowAction
    {
        public override void Execute(ExecutionState executionState, string elementName)
        {
            IContentItem<string> ast = MemoryStorageUtils.RetrieveRequired<IContentItem<string>>(executionState.Storage, elementName);
            XmlDocument doc = new XmlDocument();
            // LoadXml throws XmlException when the stored content is not well-formed XML, before
            // any transformation runs.
            doc.LoadXml(ast.Content);

            XmlDomFileLocationUtils.SetCurrentFilePathToLogger(doc, executionState.MessagingManager);

            Zenletia.Aggiorno.XHtml.ReadCodeReg.RegisterElements();
            Zenletia.Aggiorno.AspNet.ReadCodeReg.RegisterElements();
            Zenletia.Aggiorno.Decorations.ReadCodeReg.RegisterElements();
            Zenletia.Aggiorno.SimpleHtml.SimpleHtmlRepresentationReadCodeReg.RegisterElements();
            // The cast throws InvalidCastException if the element read from the document root is
            // not an AspNetElement.
            AspNetElement root = (AspNetElement)AspNetElement.ReadFrom(doc.DocumentElement);

            TextChangeSet changes = PerformTransformation(root, executionState);
            string intermediatePath = "/intermediate/changes/" + MemoryStorageUtils.ItemName(elementName);
            SaveTextChanges(executionState, changes, intermediatePath);
        }

        private void SaveTextChanges(ExecutionState executionState, TextChangeSet result, string fullPath)
        {
            StringWriter sw = new StringWriter();
            XmlWriter writer = XmlWriter.Create(sw);
            result.WriteTo(writer);
            // Closing the writer flushes buffered output into the StringWriter, so sw must be read
            // only after this call.
            writer.Close();

            MemoryStorageUtils.CreateContentItemWithPath(fullPath, sw.ToString(), executionState.Storage);
        }

        protected abstract TextChangeSet PerformTransformation(AspNetElement aspNetElement, ExecutionState executionState);
    }
}
