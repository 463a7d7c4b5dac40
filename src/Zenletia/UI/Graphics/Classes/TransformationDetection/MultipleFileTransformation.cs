/*
 * Adds a multiple-file detection strategy to a transformation loaded from XML. Load runs the base
 * loading first, then scans the child elements. For each FilesExtensionDetection or
 * CustomMultipleFileDetection child it builds the matching detection, loads it from that child and
 * then initializes it.
 */
using System.Xml;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    class MultipleFileTransformation : Transformation
    {
        MultipleFileDetection detection;
        public MultipleFileDetection Detection
        {
            get { return detection; }
            protected set { detection = value; }
        }

        public override void Load(XmlNode e)
        {
            base.Load(e);
            // If several matching children appear, the last one wins; with none, Detection keeps
            // its previous value.
            foreach (XmlNode n in e.ChildNodes)
            {
                if (n.LocalName == "FilesExtensionDetection")
                {
                    Detection = new MutilpleFileExtensionDetection();
                    Detection.Load(n);
                    Detection.Init();
                }
                if (n.LocalName == "CustomMultipleFileDetection")
                {
                    Detection = new CustomMultipleFileDetection();
                    Detection.Load(n);
                    Detection.Init();
                }
            }
        }
    }
}
