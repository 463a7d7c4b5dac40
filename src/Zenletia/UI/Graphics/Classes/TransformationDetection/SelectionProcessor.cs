using System.Collections.Generic;
using System.Xml;
using ASPNETParser;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    /// <summary>
    /// Parses the selected code as a page fragment and returns the nodes written under the
    /// fragment's content element, which is what the selection detectors examine.
    /// </summary>
    public class SelectionProcessor : ISelectionProcessor
    {
        public XmlNode[] ParseSelection(string code, MessagingManager messagingManager)
        {
            List<XmlNode> result = new List<XmlNode>();
            XmlDocument document = ParserFunctions.ParseASPToXml(code, messagingManager);
            foreach (XmlNode content in document.DocumentElement.ChildNodes)
            {
                if (content.LocalName == "content")
                {
                    foreach (XmlNode node in content.ChildNodes)
                    {
                        // Blanks between the selected elements (Spaces) are layout, not selected content.
                        if (node is XmlElement && node.LocalName != "Spaces")
                        {
                            result.Add(node);
                        }
                    }
                }
            }
            return result.ToArray();
        }
    }
}
