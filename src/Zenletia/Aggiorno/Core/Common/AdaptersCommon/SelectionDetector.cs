/*
 * Reports whether a node array holds any nodes; a null array throws instead of returning false.
 */
using System.Xml;

namespace Zenletia.Aggiorno.Core.Common.AdaptersCommon
{
    public static class SelectionDetector
    {
        public static bool Detect(XmlNode[] nodes)
        {
            return nodes.Length > 0;
        }
    }
}
