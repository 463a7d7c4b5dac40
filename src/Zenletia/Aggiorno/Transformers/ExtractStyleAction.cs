/*
 * Runs the style-extraction step on one parsed page document. It finds the nodes under the
 * aspns:content element that carry styling and hands them to StyleExtractor, which builds a merged
 * style result and rewrites the nodes' attributes in place. It then turns each remaining node into
 * a text change. The extractor also removes nodes it failed on from the same list, so the changes
 * must be built only after GenerateStyleDeclaration returns. The change set is tagged with the
 * document element's fileName attribute.
 */
using Zenletia.Aggiorno.Core.Common.AdaptersCommon;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.Schemas;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Core.HtmlAttributesToCss.Styles;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.TextChanges;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Zenletia.Aggiorno.Transformers
{
    [Serializable]
    public class ExtractStyleAction : BaseStyleGenerationWorkflowAction
    {
        protected override TextChangeSet PerformTransformation(
            ExecutionState executionState,
            XmlDocument doc)
        {
            var args = new ExtractStyleArgs();
            var styleAttributeDetector = new StyleAttributesDetector(executionState.MessagingManager);
            // The context's generation attributes fill the args; ProcessChildElements from them is
            // passed to the detector below.
            args.LoadFromDictionary(executionState.Context.GenAttributes);

            XmlNamespaceManager nm = NSManagerFactory.CreateAggiornoSchemasNSManager(doc.NameTable);
            XmlDomFileLocationUtils.SetCurrentFilePathToLogger(doc, executionState.MessagingManager);

            XmlNode docElem = doc.DocumentElement;
            XmlNode contentElem = docElem.SelectSingleNode(@"aspns:content", nm);

            IList<XmlNode> nodes = styleAttributeDetector.GetNodesWithStyle(contentElem.ChildNodes, nm, args.ProcessChildElements);
            var extractor = new StyleExtractor(nodes, nm, executionState.ServiceProvider, executionState.MessagingManager);
            styleDoc = extractor.GenerateStyleDeclaration();

            // Runs after extraction, so failed nodes are already gone from nodes and the rest
            // carry their new class attribute.
            TextChangeSet textChanges = CreateChanges(nodes);
            textChanges.FilePath = docElem.Attributes["fileName"].Value;

            return textChanges;
        }

        /// <summary>
        /// Builds one change per node, in list order.
        /// </summary>
        private static TextChangeSet CreateChanges(IEnumerable<XmlNode> nodes)
        {
            var textChangeSet = new TextChangeSet();

            foreach (var node in nodes)
            {
                textChangeSet.Changes.Add(CreateChange(node));
            }

            return textChangeSet;
        }

        private static AbstractTextChange CreateChange(XmlNode node)
        {
            // If printing the node's attributes yields null or empty text, a delete change is
            // made; otherwise the printed text replaces them. The node's Name is passed as the
            // attribute name.
            var positionDecoration = AstTextChangesUtilities.GetPositionDecorationFromNode(node);
            var newValue = AstTextChangesUtilities.PrintAttributeReplacement(node);
            var attributeName = node.Name;
            AbstractTextChange change;
            if (string.IsNullOrEmpty(newValue))
            {
                change = AstTextChangesUtilities.CreateDeleteChangeForNodeAttributes(positionDecoration, attributeName);
            }
            else
            {
                change = AstTextChangesUtilities.CreateReplaceChangeForNodeAttributes(positionDecoration, newValue, attributeName);
            }
            return change;
        }
    }
}
