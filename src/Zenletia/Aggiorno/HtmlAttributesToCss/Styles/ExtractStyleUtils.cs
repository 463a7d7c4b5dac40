/*
 * Treats an XML element's attributes and its unknownAttributes/unknownAttribute child records
 * (each with a name and a value) as one case-insensitive attribute set. GetAttributes merges them,
 * and real attributes shadow records with the same name. SetAttribute updates an existing real
 * attribute, otherwise an existing record, otherwise adds a real attribute. RemoveAttribute
 * removes a real attribute first, then a record matched exactly, then a record matched by
 * lowercased name.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Styles
{
    using System.Collections.Generic;
    using System.Xml;
    using System;

    public static class ExtractStyleUtils
    {
        public static string GetAttribute(string name, XmlNode node)
        {
            // The whole merged map is rebuilt on every call. Null means neither a real attribute
            // nor a record has the name.
            Dictionary<string, string> attribs = GetAttributes(node);
            if (!attribs.ContainsKey(name))
            {
                return null;
            }

            return attribs[name];
        }

        public static void SetAttribute(string name, string value, XmlNode node)
        {
            // The record lookup compares @name exactly and case-sensitively, unlike the
            // case-insensitive search over real attributes.
            XmlElement unknownAttributeNode = (XmlElement)node.SelectSingleNode(string.Format("*[name()='unknownAttributes']/*[name()='unknownAttribute' and @name='{0}']", name));
            // Non-element nodes have null Attributes, so they skip the real-attribute search.
            XmlAttribute existingAttribute = node.Attributes != null ? LocateAttributeCaseInsensitive(node, name) : null;
            if (existingAttribute != null)
            {
                // A real attribute wins over a record with the same name and keeps its original
                // spelling of the name.
                existingAttribute.Value = value;
            }
            else if (unknownAttributeNode == null)
            {
                ((XmlElement)node).SetAttribute(name, value);
            }
            else
            {
                unknownAttributeNode.SetAttribute("value", value);
            }
        }

        public static Dictionary<string, string> GetAttributes(XmlNode node)
        {
            // Keys ignore case, so "WIDTH" and "width" collapse into whichever one is seen first.
            Dictionary<string, string> localAttributes = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            if (node is XmlElement)
            {
                if (node.Attributes != null)
                {
                    foreach (XmlAttribute att in node.Attributes)
                    {
                        // The first occurrence wins. Because real attributes are read before
                        // records, real attributes shadow records.
                        if (!localAttributes.ContainsKey(att.Name))
                        {
                            localAttributes[att.Name] = att.Value;
                        }
                    }
                }

                // Matching with name() avoids needing a namespace manager, but it only finds
                // unprefixed record elements.
                foreach (XmlNode unknownAttributeNode in node.SelectNodes("*[name()='unknownAttributes']/*[name()='unknownAttribute']"))
                {
                    // We only consider the name attribute and value attributes. The rest is
                    // just metadata or there only to reinforce the case sensitivity requirement.
                    // We can rebuild the xml fully case sensitive in the original document with the
                    // help of the definitions file, if needed.
                    if (!localAttributes.ContainsKey(unknownAttributeNode.Attributes["name"].Value))
                    {
                        // Every record must carry both name and value attributes; a missing one
                        // throws NullReferenceException.
                        localAttributes[unknownAttributeNode.Attributes["name"].Value] = unknownAttributeNode.Attributes["value"].Value;
                    }
                }
            }

            return localAttributes;
        }

        public static void RemoveAttribute(XmlNode node, string attribName)
        {
            // Only the first real attribute matching case-insensitively is removed, and the method
            // then stops.
            XmlAttribute attrib = LocateAttributeCaseInsensitive(node, attribName);
            if (attrib != null)
            {
                node.Attributes.Remove(attrib);
                return;
            }

            // Next comes a record whose @name matches exactly.
            XmlNode unknownAttributeNode = node.SelectSingleNode(string.Format("*[name()='unknownAttributes']/*[name()='unknownAttribute' and @name='{0}']", attribName));
            if (unknownAttributeNode != null)
            {
                unknownAttributeNode.ParentNode.RemoveChild(unknownAttributeNode);
                return;
            }

            //not found
            XmlNode metadataAttributeNode = node.SelectSingleNode(string.Format("./*[name()='unknownAttributes']/*[name()='unknownAttribute' and '{0}' = translate(@name, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz')]", attribName));
            if (metadataAttributeNode != null)
            {
                metadataAttributeNode.ParentNode.RemoveChild(metadataAttributeNode);
            }
        }

        /// <summary>
        /// A linear scan returning the first attribute whose name matches under a
        /// culture-sensitive, ignore-case comparison, or null if none matches.
        /// </summary>
        private static XmlAttribute LocateAttributeCaseInsensitive(XmlNode node, string attribName)
        {
            XmlAttribute result = null;
            foreach (XmlAttribute attrib in node.Attributes)
            {
                if (string.Compare(attrib.Name, attribName, true) == 0)
                {
                    result = attrib;
                    break;
                }
            }
            return result;
        }
    }
}
