/*
 * Shares one namespace manager, built once by the static constructor, that binds the prefix mp to
 * the mapping file's namespace. This lets XPath queries elsewhere write names such as mp:Mapper.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss
{
    using System.Xml;

    /// <summary>
    /// Proper static XmlNsManager implementation for the AttributeMaps.xml file format.
    /// </summary>
    static class MapperNsManager
    {
        /// <summary>
        /// Queries that hard-code "mp" rely on this value staying the same.
        /// </summary>
        public const string PREFIX = "mp";
        public const string NS = "urn:attributemaps.ais";

        private static readonly XmlNamespaceManager nsManager;

        static MapperNsManager()
        {
            nsManager = new XmlNamespaceManager(new NameTable());
            nsManager.AddNamespace(PREFIX, NS);
        }

        public static XmlNamespaceManager NsManager
        {
            get { return nsManager; }
        }
    }
}
