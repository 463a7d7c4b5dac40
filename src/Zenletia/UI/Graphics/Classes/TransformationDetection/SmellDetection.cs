/*
 * Load reads the extension list and builds one detection function from the element's children;
 * CreateDetector then hands back a new detector from that function, and the extensions are what
 * callers match a file's own extension against before searching it.
 */
using System.Xml;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    /// <summary>
    /// The SmellDetection element of a transformation: the file extensions searched ("aspx|htm")
    /// and one detection function, SmellDetectionFunction (a static bool method taking a node) or
    /// TagNameSmellDetectionFunction (a tag name).
    /// </summary>
    public class SmellDetection : ISmellDetection
    {
        private string[] extensions;
        /// <summary>
        /// Stays null when the element has neither function child; when it has several, the last
        /// one read is kept.
        /// </summary>
        private AbstractSmellDetectionFunction function;

        public string[] Extensions
        {
            get { return extensions; }
        }

        public ISmellDetector CreateDetector()
        {
            return function.CreateDetector();
        }

        public void Load(XmlNode n)
        {
            // "aspx|htm" gives { "aspx", "htm" }; entries keep their case and have no leading dot.
            extensions = n.Attributes["extension"].Value.Split('|');
            foreach (XmlNode node in n.ChildNodes)
            {
                if (node.LocalName == "SmellDetectionFunction")
                {
                    SmellDetectionFunction smellDetectionFunction = new SmellDetectionFunction();
                    smellDetectionFunction.Load(node);
                    function = smellDetectionFunction;
                }
                if (node.LocalName == "TagNameSmellDetectionFunction")
                {
                    TagNameSmellDetectionFunction tagNameFunction = new TagNameSmellDetectionFunction();
                    tagNameFunction.Load(node);
                    function = tagNameFunction;
                }
            }
        }
    }
}
