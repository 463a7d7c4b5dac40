/*
 * Builds an AspNetElement tree from ASP.NET page text for tests. The text is parsed into an
 * XmlDocument, SimpleHtml element readers are registered, and the root XML element is read back
 * and cast to AspNetElement. The one-argument overload reports messages through the shared
 * StaticMessagingManager.
 */
using System.Xml;

using ASPNETParser;

using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace TestCommon
{
    public static class ParserCommon
    {
        public static AspNetElement GetDocumentFromString(string documentText, MessagingManager messagingManager)
        {
            XmlDocument doc = ParserFunctions.ParseASPToXml(documentText, messagingManager);
            // Registration happens before ReadFrom, which reads the XML root into elements.
            Zenletia.Aggiorno.SimpleHtml.SimpleHtmlRepresentationReadCodeReg.RegisterElements();
            return (AspNetElement)AspNetElement.ReadFrom(doc.DocumentElement);
        }

        public static AspNetElement GetDocumentFromString(string documentText)
        {
            return GetDocumentFromString(documentText, StaticMessagingManager.Instance);
        }
    }
}
