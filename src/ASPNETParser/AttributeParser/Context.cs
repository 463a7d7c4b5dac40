/*
 * Bundles an attribute name, a namespace prefix, an XPathNavigator and an XmlNamespaceManager into
 * one mutable object so they travel together. The constructor sets each one through its property
 * setter, and nothing is checked, so nulls are stored as given.
 */
using System.Xml.XPath;
using System.Xml;
namespace ASPNETParser.AttributeParser
{
    public class Context
    {
        private string attrName;
        private string nsPrefix;
        private XPathNavigator nav;
        private XmlNamespaceManager nsmg;

        public Context(string attrName, string nsPrefix, XPathNavigator nav, XmlNamespaceManager nsmg)
        {
            AttrName = attrName;
            NSPrefix = nsPrefix;
            Nav = nav;
            NSmg = nsmg;
        }

        public string AttrName
        {
            get { return attrName; }
            set { attrName = value; }
        }

        public string NSPrefix
        {
            get { return nsPrefix; }
            set { nsPrefix = value; }
        }

        public XPathNavigator Nav
        {
            get { return nav; }
            set { nav = value; }
        }

        public XmlNamespaceManager NSmg
        {
            get { return nsmg; }
            set { nsmg = value; }
        }
    }
}
