using System.Collections.Generic;
using System.Xml;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    /// <summary>
    /// One Adapter element of a transformation's configuration: the adapter's name, an optional
    /// class that replaces the default one, and the property elements given to it.
    /// </summary>
    public class AdapterReference
    {
        private string adapterName;
        private string className;
        private List<XmlElement> properties = new List<XmlElement>();

        public string AdapterName
        {
            get { return adapterName; }
        }

        /// <summary>
        /// Null when the element has no class attribute; the adapter is then looked up by name in
        /// the defaults.
        /// </summary>
        public string ClassName
        {
            get { return className; }
        }

        public IEnumerable<XmlElement> Properties
        {
            get { return properties; }
        }

        public void Load(XmlElement e)
        {
            adapterName = e.GetAttribute("name");
            className = e.HasAttribute("class") ? e.GetAttribute("class") : null;
            foreach (XmlElement property in e.SelectNodes("./*[local-name()='property']"))
            {
                properties.Add(property);
            }
        }
    }
}
