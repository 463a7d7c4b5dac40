using System.Collections.Generic;
using System.IO;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells
{
    /// <summary>
    /// Parses a page and applies a smell detection function to each of its elements; every element
    /// the function accepts is reported with its position.
    /// </summary>
    public abstract class BaseSmellDetector : ISmellDetector
    {
        private readonly AbstractSmellDetectionFunction function;

        protected BaseSmellDetector(AbstractSmellDetectionFunction function)
        {
            this.function = function;
        }

        public IEnumerable<ISmellPositionInfo> CollectSmellPositions(string fileName, MessagingManager messagingManager)
        {
            return CollectSmellPositions(SmellDetectionUtils.CreateXmlAst(fileName, messagingManager));
        }

        public IEnumerable<ISmellPositionInfo> CollectSmellPositions(Stream stream, string fileName, MessagingManager messagingManager)
        {
            return CollectSmellPositions(SmellDetectionUtils.CreateXmlAst(stream, fileName, messagingManager));
        }

        public IEnumerable<ISmellPositionInfo> CollectSmellPositions(FileInfo fInfo, MessagingManager messagingManager)
        {
            return CollectSmellPositions(fInfo.FullName, messagingManager);
        }

        /// <summary>
        /// The parser's positions start at one; smell positions start at zero, except the end
        /// column, which then points just past the element (its end tag when it has one).
        /// </summary>
        private IList<ISmellPositionInfo> CollectSmellPositions(XmlDocument document)
        {
            List<ISmellPositionInfo> positions = new List<ISmellPositionInfo>();
            foreach (XmlNode node in document.SelectNodes("//*"))
            {
                XmlElement decoration = XmlDomFileLocationUtils.GetPositionDecorationFromNode(node);
                if (decoration != null && function.apply(node))
                {
                    positions.Add(new SmellPositionInfo(XmlDomFileLocationUtils.GetInitialStartLine(decoration) - 1,
                        XmlDomFileLocationUtils.GetInitialStartColumn(decoration) - 1,
                        XmlDomFileLocationUtils.GetFinalEndLine(decoration) - 1,
                        XmlDomFileLocationUtils.GetFinalEndColumn(decoration)));
                }
            }
            return positions;
        }
    }
}
