/*
 * Loads a transformation from XML and attaches a single-file detection chosen by child element
 * name. After the base load, each child named FileExtensionDetection or CustomSingleFileDetection
 * creates the matching detection, loads it from that node and then initializes it.
 */
using System.Xml;
using Zenletia.Aggiorno.Core.Common;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    public class SingleFileTransformation : Transformation
    {
        private SingleFileDetection detection;
        public SingleFileDetection Detection
        {
            get { return detection; }
            protected set { detection = value; }
        }

        public override void Load(XmlNode e)
        {
            base.Load(e);
            // If several detection children are present, the last one read replaces the earlier
            // ones in Detection.
            foreach (XmlNode node in e.ChildNodes)
            {
                if (node.LocalName == "FileExtensionDetection")
                {
                    this.Detection = new FileExtensionDetection();
                    Detection.Load(node);
                    // Init runs after Load so it can use the values read from the node.
                    Detection.Init();
                }

                if (node.LocalName == "CustomSingleFileDetection")
                {
                    this.Detection = new CustomSingleFileDetection();
                    Detection.Load(node);
                    Detection.Init();
                }
            }
        }
    }
}
