/*
 * Reads a stored XML document for a workflow element, turns it into an AspNetElement, and passes
 * it with the execution context to a subclass's PerformTransformation. The returned TextChangeSet
 * is written back as XML into execution storage under "/intermediate/Changes/" plus the element's
 * item name. Subclasses supply only the transformation and may widen the set of serializers that
 * are registered.
 */
using System.IO;
using System.Xml;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;

using ReadCodeReg = Zenletia.Aggiorno.Decorations.ReadCodeReg;

namespace Zenletia.Aggiorno.Core.Common.AdaptersCommon
{
    public abstract class BaseAstTextChangeTransformation : WorkflowAction
    {

		/// <summary>
		/// Subclasses compute the text changes for one parsed element; Execute stores whatever set
		/// they return.
		/// </summary>
		protected abstract TextChangeSet PerformTransformation(AspNetElement aspNetElement, IContext context);
        
        /// <summary>
        /// Serializes the change set into an in-memory string and stores that text as a content
        /// item at fullPath.
        /// </summary>
        protected static void SaveTextChanges(ExecutionState executionState, TextChangeSet result, string fullPath)
        {
			StringWriter output = new StringWriter();
			XmlWriter writer = XmlWriter.Create(output);
			
			result.WriteTo(writer);

            // Closing the writer flushes buffered XML; reading output before this could give
            // partial text.
            writer.Close();
			
			MemoryStorageUtils.CreateContentItemWithPath(fullPath, output.ToString(), executionState.Storage);
        }

        public override void Execute(ExecutionState executionState, string elementName)
        {
            //get Document
            XmlDocument doc = ReadInputDocument(executionState.Storage, elementName);

            // Registration has to happen before AspNetElement.ReadFrom below, which builds the
            // element tree from the XML.
            InitializeSerializers();

            //Cast to AspNetElement
            AspNetElement item = (AspNetElement)AspNetElement.ReadFrom(doc.DocumentElement);
            TextChangeSet result = this.PerformTransformation(item, executionState.Context);
			// Only the item name of elementName is kept, so the result is stored directly in the
			// Changes folder and not in a copy of the input's folder structure.
			SaveTextChanges(
				executionState,
				result,
				"/intermediate/Changes/" + MemoryStorageUtils.ItemName(elementName));   
        }

		//Ensures that all the serializers needed are ready in the process, by default all Ast serializers
		protected virtual void InitializeSerializers()
		{
			XHtml.ReadCodeReg.RegisterElements();
			AspNet.ReadCodeReg.RegisterElements();
			ReadCodeReg.RegisterElements();
		}
    }
}
