/*
 * A workflow action that reads an XML document from storage, rebuilds it as an AspNetElement tree,
 * and runs a fixed chain of containment and cleanup processors over it. It then writes the
 * resulting XML back to storage under /intermediate/astgen/ with the same item name. Each
 * processor takes the document and returns the one the next stage uses, so the call order in
 * PerformTransformation is the order in which the fixes apply.
 */
using System;
using System.IO;
using System.Xml;

using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Transformers.Containment;

namespace Zenletia.Aggiorno.Transformers
{
    [Serializable]
    public class FixHtmlTagContainmentAdapter : WorkflowAction
    {
        public static AspNetElement PerformTransformation(XmlDocument doc, MessagingManager messagingManager)
        {
            UselessTagsRemovalProcessor uselessTagsProcessor = new UselessTagsRemovalProcessor(messagingManager);
            OrphanTagsProcessor orphanTagsProcessor = new OrphanTagsProcessor(messagingManager);
            TagContainmentProcessor containmentProcessor = new TagContainmentProcessor(messagingManager);
            NonClosedTagsProcessor nonClosedTagProcessor = new NonClosedTagsProcessor(messagingManager);
            NonOpenedTagRemovalProcessor nonOpenedTagProcessor = new NonOpenedTagRemovalProcessor(messagingManager);
            SpecialTableCasesProcessor specialTableProcessor = new SpecialTableCasesProcessor(messagingManager);
            DoctypeChangeProcessor doctypeChangeProcessor = new DoctypeChangeProcessor(messagingManager);
            IndependentStyleTagProcessor independentStyleTagProcessor = new IndependentStyleTagProcessor(messagingManager);
            SpecialTagCases specialTagProcessor = new SpecialTagCases(messagingManager);
            
            // Element registration is done before ReadFrom builds the tree from the XML root
            // element.
            SimpleHtmlRepresentationReadCodeReg.RegisterElements();
            AspNetElement document = (AspNetElement)AspNetElement.ReadFrom(doc.DocumentElement);
            
            //Here we remove special elements - useless ones - that do not deserve consideration
            document = uselessTagsProcessor.Process(document);
            document = nonOpenedTagProcessor.Process(document);
           
            //just in case we left something malformed at the beginning of the root node
            document = orphanTagsProcessor.Process(document);
            // specialTableProcessor runs both before and after the containment pass.
            document = specialTableProcessor.Process(document);
            document = containmentProcessor.Process(document);
            document = specialTableProcessor.Process(document);
            // The same orphanTagsProcessor instance runs a second time, and ListChangesEnabled is
            // switched on only for that run.
            orphanTagsProcessor.ListChangesEnabled = true;
            document = orphanTagsProcessor.Process(document);
            document = specialTagProcessor.Process(document);
            document = doctypeChangeProcessor.Process(document);
            document = independentStyleTagProcessor.Process(document);
            
            // nonClosedTagProcessor runs last, after every other pass.
            document = nonClosedTagProcessor.Process(document);

            return document;
        }

        public override void Execute(ExecutionState executionState, string elementName)
        {
            XmlDocument doc = ReadInputDocument(executionState.Storage, elementName);

            // The file path is set on the logger before the transformation, so messages raised
            // during it are written after the path is known.
            XmlDomFileLocationUtils.SetCurrentFilePathToLogger(doc, executionState.MessagingManager);

            AspNetElement docElement = PerformTransformation(doc, executionState.MessagingManager);

            StringWriter sw = new StringWriter();

            // Disposing the XmlWriter flushes it, which is why sw.ToString() is read only after
            // the using block ends.
            using (System.Xml.XmlWriter xw = System.Xml.XmlWriter.Create(sw))
            {
                docElement.WriteTo(xw);
            }
			// The output path reuses the input item's name, so the later stage that iterates
			// /intermediate/astgen/ picks the item up.
			MemoryStorageUtils.CreateContentItemWithPath("/intermediate/astgen/" + MemoryStorageUtils.ItemName(elementName), sw.ToString(), executionState.Storage);
        }
    }
}
