/*
 * Holds one ASP element as a tag name, a name-to-value attribute map and a link to its parent
 * element, and rebuilds such an element from an XML node. Load fills only the tag and attributes;
 * the caller links the parent chain afterwards through the internal Parent setter.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using System.Xml;

namespace Zenletia.Aggiorno.Core.Common.CodeContext
{
    /// <summary>
    /// Implementation of ASP Element
    /// </summary>
    internal class BasicASPElement : IASPElement
    {
        #region Member variables
        
        private IASPElement parent;
        private string tagName;
        private Dictionary<string, string> attributes;
        

        #endregion

        #region Constructors
        public BasicASPElement(string tagName)
        {
            this.tagName = tagName;
            // Starts empty, so Attributes is not null for an element built through this
            // constructor until something assigns it.
            this.attributes = new Dictionary<string, string>();
        }
        #endregion

        #region Properties
        public string TagName
        {
            get
            {
                return this.tagName;
            }
        }

        public Dictionary<string, string> Attributes
        {
            get
            {
                return this.attributes;
            }
            internal set
            {
                this.attributes = value;
            }
        }

        public IASPElement Parent
        {
            get
            {
                return this.parent;
            }
            internal set
            {
                this.parent = value;
            }
        }
        #endregion

        #region Methods
        internal static BasicASPElement Load(XmlNode nodeSection)
        {
            string tagName = nodeSection.LocalName;
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            if (nodeSection.Attributes != null)
            {
                foreach (XmlAttribute att in nodeSection.Attributes)
                {
                    // An attribute literally named tagName overrides the node's local name, so a
                    // Parent node carrying tagName=div and id=x yields tag div with the single
                    // attribute id=x; tagName itself is not kept in the map.
                    if (att.Name == "tagName")
                        tagName = att.Value;
                    else
                        attributes[att.Name] = att.Value;
                }
            }
            return new BasicASPElement(tagName)
            {
                Attributes = attributes
            };
        }

        #endregion
    }
}
