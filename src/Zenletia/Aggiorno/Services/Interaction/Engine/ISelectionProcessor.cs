/*
 * Parses selected code into an array of XML nodes, with a MessagingManager passed along;
 * ITransformationRegistry exposes one as SelectionProcessor.
 */
using System.Xml;
using System.Xml.XPath;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    public interface ISelectionProcessor
    {
        XmlNode[] ParseSelection(string code, MessagingManager messagingManager);
    }
}
