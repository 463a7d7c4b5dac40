using System.IO;
using System.Xml;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    /// <summary>
    /// Decides whether a multiple file transformation applies to a set of files. The configuration
    /// node is given to Load first, and Init runs after it.
    /// </summary>
    public abstract class MultipleFileDetection
    {
        public abstract void Init();

        public abstract void Load(XmlNode n);

        public abstract bool Detect(FileInfo[] files);
    }
}
