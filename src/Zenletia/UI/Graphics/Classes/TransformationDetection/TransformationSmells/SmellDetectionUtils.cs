/*
 * Parses ASP.NET source into an XML syntax tree, either from a file path or from an open stream.
 * The path overload opens the file read-only while allowing other readers, passes it to the stream
 * overload and then closes it.
 */
using System.Xml;
using System.IO;
using ASPNETParser;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells
{
    static class SmellDetectionUtils
    {
        internal static XmlDocument CreateXmlAst(string fileName, MessagingManager messagingManager)
        {
            Stream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            XmlDocument document = CreateXmlAst(fs, fileName, messagingManager);
            fs.Close();
            return document;
        }

        internal static XmlDocument CreateXmlAst(Stream stream, string fileName, MessagingManager messagingManager)
        {
            // Only the file name without its directory reaches the parser, so two paths with the
            // same name get the same label.
            return ParserFunctions.ParseASPToXml(stream, new FileInfo(fileName).Name, messagingManager);
            
        }
    }
}
