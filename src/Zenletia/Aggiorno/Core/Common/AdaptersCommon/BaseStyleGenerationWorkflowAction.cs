using System;
using System.Globalization;
using System.IO;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SpecialNodes;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Core.Common.AdaptersCommon
{
    /// <summary>
    /// Base for workflow actions that transform one page document, then store its change set and
    /// its generated style under the page's file name. Subclasses must set styleDoc during
    /// PerformTransformation, since StoreStyle serializes it afterwards.
    /// </summary>
    public abstract class BaseStyleGenerationWorkflowAction : WorkflowAction
    {
        private const string AST_CHANGES_PATH_ID = "BaseStyleGenerationAdapterAdapterChanges";
        private const string AST_PREFIX = "ast_";
        private const string AST_SUFFIX = ".xml";

        protected TransformationStyleResult styleDoc = null;

        /// <summary>
        /// Performs the transformation AST on the provided document according to the rules specific to the
        /// chosen upgrade type.
        /// </summary>
        /// <param name="doc">Source information document</param>
        /// <returns>A text changeset with all the findings of the selected upgrade</returns>
        protected abstract TextChangeSet PerformTransformation(ExecutionState executionState, XmlDocument doc);

        protected String stylesFolder = "/Styles";

        public override void Execute(ExecutionState executionState, string elementName)
        {
            //Recurso del Storage
            XmlDocument doc = ReadInputDocument(executionState.Storage, elementName);

            // Read before the transformation runs, so the position comes from the input document
            // and a missing decoration fails the action before any output is stored.
            OriginalPositionDecoration position = GetPositionFromDocument(doc);

            // Performs the aspx' AST transformation
            TextChangeSet changes = PerformTransformation(executionState, doc);

            // A transformation may return a change set without decorations; the list is created
            // here so the original position can always be attached.
            if (changes.Decorations == null)
            {
                changes.Decorations = new Decs();
            }
            // The page's original position travels with its changes, so later steps can place the
            // change set in the source file.
            changes.Decorations.Dec.Add(position);

            // Storess the intermediate ast results
            StoreChanges(executionState.Storage, elementName, changes);


            // Stores the style and save it to SourceCodeDocument
            StoreStyle(doc, executionState.Storage);
        }

        /// <summary>
        /// Stores the generate style
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="storage"></param>
        protected void StoreStyle(XmlDocument doc, IMemoryStorage storage)
        {
            // Throws if the subclass left styleDoc null.
            String text = AstUtils.WriteAstElementToString(this.styleDoc);

            // The leading slash is trimmed before combining, so the item lands under
            // "Styles/<fileName>.styles". The root element must carry a fileName attribute, or
            // this throws.
            MemoryStorageUtils.CreateContentItemWithPath(MemoryStorageUtils.PathCombine(this.stylesFolder.TrimStart('/'), string.Format("{0}.styles", doc.DocumentElement.Attributes["fileName"].Value)), text, storage);
        }

        /// <summary>
        /// Stores the changes in memory storage.
        /// </summary>
        /// <param name="storage">The storage.</param>
        /// <param name="elementName">Name of the element.</param>
        /// <param name="changes">The changes.</param>
        private void StoreChanges(IMemoryStorage storage, string elementName, TextChangeSet changes)
        {
            // The XmlWriter must be disposed before reading the text, or buffered output may be
            // missing from the string.
            StringWriter writer = new StringWriter(CultureInfo.CurrentCulture);
            using (XmlWriter xmlTextWriter = XmlWriter.Create(writer))
            {
                changes.WriteTo(xmlTextWriter);
            }

            String text = writer.ToString();

            // One change item per element name; storing the same element again targets the same
            // path.
            MemoryStorageUtils.CreateContentItemWithPath(MemoryStorageUtils.PathCombine("/intermediate/changes", MemoryStorageUtils.ItemName(elementName)), text, storage);
        }

        /// <summary>
        /// Gets the original positions from the decorations of the root element of a document and
        /// ensures it is existent
        /// </summary>
        /// <param name="doc">The source document</param>
        /// <returns>The original position of the provided document</returns>
        private static OriginalPositionDecoration GetPositionFromDocument(XmlNode doc)
        {
            // Matches by name() so the lookup works whatever namespace the root and its decoration
            // use. Only the root aspNetElement is searched.
            XmlNode expectedDecoration = doc.SelectSingleNode("/*[name()='aspNetElement']/*[name()='decs']/*[name()='OriginalPositionDecoration']");
            if (expectedDecoration == null) { throw new InvalidOperationException("Expected decoration was not found"); }

            //Read Decorations
            XHtml.ReadCodeReg.RegisterElements();
            // Both registries are filled before ReadFrom, which needs the element readers
            // registered to rebuild the decoration.
            Decorations.ReadCodeReg.RegisterElements();
            return (OriginalPositionDecoration) OriginalPositionDecoration.ReadFrom((XmlElement) expectedDecoration);
        }
    }
}
