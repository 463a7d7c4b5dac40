/*
 * Turns the warnings held in MapResult objects into user messages through a MessagingManager. Each
 * warning is a message key with format arguments. When a node is given, its position decoration
 * supplies the start line and column; without one, the message is written with no location. A
 * second overload lets callers pass the row and column directly.
 */
using System.Collections.Generic;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.HtmlAttributesToCss;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Core.HtmlAttributesToCss.Styles
{
    public class StyleMappingsWarningsReporter
    {
        private MessagingManager messagingManager;

        public StyleMappingsWarningsReporter(MessagingManager messagingManager)
        {
            this.messagingManager = messagingManager;
        }

        private void LogError(KeyValuePair<string, string[]> pair, int line, int col)
        {
            messagingManager.WriteFormattedUserMessage(line, col, pair.Key, pair.Value);
        }

        private void LogError(KeyValuePair<string, string[]> pair)
        {
            messagingManager.WriteFormattedUserMessage(pair.Key, pair.Value);
        }

        /// <summary>
        /// The position is looked up once per warning, so a result with several warnings repeats
        /// the lookup for the same node.
        /// </summary>
        private void LogMapWarning(XmlNode node, KeyValuePair<string, string[]> pair)
        {

            var positionDecorationNode = XmlDomFileLocationUtils.GetPositionDecorationFromNode(node);
            if (positionDecorationNode != null)
            {
                var row = XmlDomFileLocationUtils.GetInitialStartLine(positionDecorationNode);
                var col = XmlDomFileLocationUtils.GetInitialStartColumn(positionDecorationNode);
                LogError(pair, row, col);
            }
            else
            {
                LogError(pair);
            }
        }

        public void ReportMultipleMapsWarnings(IEnumerable<MapResult> mapResults, XmlNode node)
        {
            foreach (var mapResult in mapResults)
            {
                ReportMapWarnings(mapResult, node);
            }
        }

        public void ReportMapWarnings(MapResult result, XmlNode node)
        {
            // A null Warnings collection is treated as no warnings rather than as an error.
            if (result.Warnings != null)
            {
                foreach (var pair in result.Warnings)
                {
                    LogMapWarning(node, pair);
                }
            }
        }

        public void ReportMapWarnings(MapResult result, int row, int col)
        {
            if (result.Warnings != null)
            {
                foreach (var pair in result.Warnings)
                {
                    messagingManager.WriteFormattedUserMessage(row, col, pair.Key, pair.Value);
                }
            }
        }
    }
}
