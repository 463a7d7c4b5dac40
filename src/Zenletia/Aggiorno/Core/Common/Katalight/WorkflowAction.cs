using System;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;

namespace Zenletia.Aggiorno.Core.Common.Katalight
{
    /// <summary>
    /// An action that should be performed in a workflow.
    /// It encapsulates the logic of how to convert from inputs
    /// to outputs.
    /// </summary>
	public abstract class WorkflowAction
	{       
        /// <summary>
        /// Implements the transformation of an action. It is expected that it will
        /// read its arguments from executionState's storage with elementName and
        /// write its results to executionState's storage.
        /// </summary>
        /// <param name="executionState"></param>
        /// <param name="elementName"></param>
		public abstract void Execute(ExecutionState executionState, String elementName);

        protected static XmlDocument ReadInputDocument(IMemoryStorage storage, String name)
        {
            XmlDocument document = new XmlDocument();
            // The item must hold string content; any other item type fails this cast with an
            // InvalidCastException.
            IContentItem<string> item = (IContentItem<string>)MemoryStorageUtils.RetrieveRequired(storage, name);            
            
            // Content that is not well-formed XML throws an XmlException here.
            document.LoadXml(item.Content);

            return document;
        }
	}
}
