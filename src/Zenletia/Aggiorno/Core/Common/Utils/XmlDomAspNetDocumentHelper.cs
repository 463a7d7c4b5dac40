/*
 * Answers questions about decorated ASP.NET XML nodes by running XPath queries against their decs
 * child element. The xht, deco and aspns prefixes are resolved by the namespace manager given to
 * the constructor. Most members are thin lookups that return the matching decoration node or null,
 * and the predicates built on them test for that null. GetPositionDecorationFromOuterDecoration
 * combines several lookups, CalculateHtmlElementScope counts nesting depth through the parent
 * chain, and GetElementAttributeValue searches both real and unknown attributes.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using Zenletia.Aggiorno.Core.Common;
using Zenletia.Aggiorno.Decorations;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
    public class XmlDomAspNetDocumentHelper
    {
        ///<summary>
        ///Creates a new instance of the <see cref="XmlDomAspNetDocumentHelper"/>
        ///</summary>
        public XmlDomAspNetDocumentHelper(XmlNamespaceManager namespaceManager)
        {
            // Every query depends on this manager defining the xht, deco and aspns prefixes; an
            // undefined prefix makes SelectSingleNode throw XPathException.
            this.namespaceManager = namespaceManager;
        }

        public XmlNamespaceManager NamespaceManager
        {
            get { return namespaceManager; }
        }

        /// <summary>
        /// Prefers the name stored in an OriginalNameDecoration; a missing decoration or an empty
        /// name falls back to the node's local name.
        /// </summary>
        public string GetHtmlNodeName(XmlNode e)
        {
            string originalName = GetOriginalNameDecorationValue(e);
            if (string.IsNullOrEmpty(originalName))
            {
                return e.LocalName;
            }
            else
            {
                return originalName;
            }
        }

        private string GetOriginalNameDecorationValue(XmlNode e)
        {
            XmlNode originalNameDecoration = e.SelectSingleNode("xht:decs/deco:OriginalNameDecoration", NamespaceManager);
            string value = null;
            if (originalNameDecoration != null)
            {
                value = originalNameDecoration.Attributes["name"].Value;
            }
            return value;
        }

        /// <summary>
        /// True only when the decoration is non-null, some child carries finalStartCol, and no
        /// child has initial start and end rows and columns all equal to the final ones. A child
        /// whose position did not move therefore makes the result false.
        /// </summary>
        public bool HasEndTagPositionInfo(XmlNode decoration)
        {
            return decoration != null &&
                decoration.SelectSingleNode("./*[@finalStartCol]", NamespaceManager) != null &&
                decoration.SelectSingleNode(@"./*[@initialStartCol = @finalStartCol and
                                                      @initialStartRow = @finalStartRow and
                                                      @initialEndCol = @finalEndCol and
                                                      @initialEndRow = @finalEndRow]", NamespaceManager) == null;

        }

        public bool IsNewNode(XmlNode e)
        {
            return GetPositionDecoration(e) == null;
        }

        public bool IsNotOpenTag(XmlNode e)
        {
            return GetToBeClosedDecoration(e) != null;
        }

        public XmlNode GetPositionDecoration(XmlNode e)
        {
            return e.SelectSingleNode("xht:decs/xht:PositionDecoration[@initialStartCol]", NamespaceManager);
        }

        public XmlNode GetInnerPositionDecoration(XmlNode e)
        {
            return e.SelectSingleNode("xht:PositionDecoration[@initialStartCol]", NamespaceManager);
        }

        private XmlNode GetToBeClosedDecoration(XmlNode e)
        {
            return e.SelectSingleNode("xht:decs/deco:ToBeClosedDecoration", NamespaceManager);
        }

        public bool IsRemovedNode(XmlNode node)
        {
            return GetRemovedDecorationXmlNode(node) != null;
        }

        /// <summary>
        /// Only elements named Spaces can carry a removal decoration; any other node returns null,
        /// so IsRemovedNode is false for it.
        /// </summary>
        public XmlNode GetRemovedDecorationXmlNode(XmlNode printedElement)
        {
            if (printedElement.LocalName == "Spaces")
            {
                return printedElement.SelectSingleNode("xht:decs/deco:RemovedOriginalPositionDecoration",
                                                          NamespaceManager);
            }
            else
            {
                return null;
            }
        }

        public XmlNode GetNewInsertedElementDecoration(XmlNode node)
        {
            return node.SelectSingleNode("xht:decs/deco:NewInsertedElementDecoration", namespaceManager);
        }

        public XmlNode GetOriginalPositionDecoration(XmlNode node)
        {
            return node.SelectSingleNode("xht:decs/deco:OriginalPositionDecoration", NamespaceManager);
        }

        public bool IsNonOpenTag(XmlNode element)
        {
            return element.LocalName == "NonOpenedTag";
        }

        /// <summary>
        /// The wrappers are tried in a fixed order: removed, then newly inserted, then original
        /// position. The first wrapper found decides, and its PositionDecoration with
        /// initialStartCol is returned. The result is null when no wrapper exists or when the
        /// chosen wrapper lacks that decoration.
        /// </summary>
        public XmlNode GetPositionDecorationFromOuterDecoration(XmlNode e)
        {
            XmlNode wrapper;
            XmlNode currentDecoration = null;
            if ((wrapper = GetRemovedDecorationXmlNode(e)) != null)
            {
                currentDecoration = GetInnerPositionDecoration(wrapper);
            }
            else if ((wrapper = GetNewInsertedElementDecoration(e)) != null)
            {
                currentDecoration = GetInnerPositionDecoration(wrapper);
            }
            else if ((wrapper = GetOriginalPositionDecoration(e)) != null)
            {
                currentDecoration = GetInnerPositionDecoration(wrapper);
            }
            return currentDecoration;
        }

        /// <summary>
        /// A document node has scope 0. For other nodes the recursive count is reduced by one so
        /// the node itself does not count. For example, an element in a mapped namespace directly
        /// under an aspNetElement root counts 1, the root is skipped by name, and the result is 0.
        /// </summary>
        public int CalculateHtmlElementScope(XmlNode e)
        {
            if (e is XmlDocument)
            {
                return 0;
            }
            else
            {
                return GetHtmlElementScopeRec(e, 0) - 1;
            }
        }

        /// <summary>
        /// Counts the node and its ancestors whose namespace has a prefix in the manager, except
        /// those named content or aspNetElement in any letter case. Nodes outside those namespaces
        /// are walked past without counting, and an uncounted node whose parent is the document or
        /// null ends the walk.
        /// </summary>
        private int GetHtmlElementScopeRec(XmlNode e, int count)
        {
            if (namespaceManager.LookupPrefix(e.NamespaceURI) != null &&
                (Array.Find<string>(invalidAspNetNames, delegate(string x) { return x.Equals(e.LocalName.ToLower()); }) == null)) //allow nested content ignore inner ones
            {
                return GetHtmlElementScopeRec(e.ParentNode, count + 1);
            }
            else if (!(e.ParentNode is XmlDocument) && e.ParentNode != null)
            {
                return GetHtmlElementScopeRec(e.ParentNode, count);
            }
            else
            {
                return count;
            }
        }

        public bool HasElementScopeAttribute(XmlNode node)
        {
            return node.Attributes["elementScope"] != null;
        }

        /// <summary>
        /// Parses elementScope as an int; a missing attribute throws, so check
        /// HasElementScopeAttribute first.
        /// </summary>
        public int GetElementScopeAttributeValue(XmlNode node)
        {
            return XmlDomFileLocationUtils.GetAttributeIntValue(node, "elementScope");
        }

        public XmlAttribute GetElementScopeAttribute(XmlNode node)
        {
            return node.Attributes["elementScope"];
        }

        public XmlNode GetDecorations(XmlNode node)
        {
            return node.SelectSingleNode("xht:decs", NamespaceManager);
        }

        public bool IsOriginalFileFragment(XmlNode current)
        {
            return current.LocalName == "OriginalFileFragment";
        }

        public XmlElement GetTransformationParametersDecoration(XmlDocument document)
        {
            // Looks only at the decorations of the aspNetElement root, so a decoration on any
            // nested element is not found.
            return (XmlElement)document.SelectSingleNode("/aspns:aspNetElement/xht:decs/deco:TransformationParametersDecoration", namespaceManager);
        }

        public bool HasTransformationParametersDecoration(XmlDocument document)
        {
            return GetTransformationParametersDecoration(document) != null;
        }

        /// <summary>
        /// Obtains the value of an attribute of the AspNetElement in the provided XmlNode element
        /// </summary>
        /// <param name="element">An AspNetElement node element</param>
        /// <param name="attributeName">The name of the attribute</param>
        /// <returns>The value of the "value" xmlattribute or the one contained in the named unknown HTML attribute</returns>
        public string GetElementAttributeValue(XmlNode element, string attributeName)
        {
            // Real attributes are searched first by case-insensitive name, and the
            // unknownAttribute children are consulted only when none matches. An unknown match
            // without a value attribute yields null. Null is also returned when neither source has
            // the name.
            string attributeValue = null;
            if (element.Attributes != null)
            {
                foreach (XmlAttribute aspAttribute in element.Attributes)
                {
                    if ((string.Compare(aspAttribute.Name, attributeName, true) == 0))
                    {
                        attributeValue = aspAttribute.Value;
                        break;
                    }
                }
            }
            if (attributeValue == null)
            {
                foreach (XmlNode unknownAttrib in element.SelectNodes("./xht:unknownAttributes/xht:unknownAttribute", namespaceManager))
                {
                    XmlAttribute attributeXmlAttribute = unknownAttrib.Attributes["name"];
                    if (attributeXmlAttribute != null && string.Compare(attributeXmlAttribute.Value, attributeName, true) == 0)
                    {
                        attributeValue = unknownAttrib.Attributes["value"] != null ? unknownAttrib.Attributes["value"].Value : null;
                        break;
                    }
                }
            }
            return attributeValue;
        }

        private readonly XmlNamespaceManager namespaceManager;
        /// <summary>
        /// Lower-case local names that GetHtmlElementScopeRec never counts; node names are
        /// lowercased before the lookup.
        /// </summary>
        private static readonly String[] invalidAspNetNames = new String[] { "content", "aspnetelement" };
	}
}
