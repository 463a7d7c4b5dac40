using System.IO;
using System.Xml;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    /// <summary>
    /// Decides whether a single file transformation applies to a file. The configuration node is
    /// given to Load first, and Init runs after it.
    /// </summary>
    public abstract class SingleFileDetection
    {
        public abstract void Init();

        public abstract void Load(XmlNode n);

        public abstract bool Detect(FileInfo file);
    }
}
