/*
 * Defines a generic HTML element node that is written to and read back from XML in the
 * urn:xhtml.ais namespace, and points most reader names in that namespace at it. WriteTo emits the
 * element's own attributes, then an unknownAttributes wrapper, then an optional decs block, then
 * the children. ReadFrom consumes child nodes by position in that same order. RegisterElements has
 * to run before any reading, since ReadFrom reaches decorations and children only through the
 * shared registry.
 */
namespace Zenletia.Aggiorno.SimpleHtml
{
	using System.Xml;
	using System.Collections.Generic;
	using System;
	using System.Linq;
	using System.Xml.XPath;
	using Zenletia.Aggiorno.XHtml;
	
	/// <summary>
	/// Represents an HTML element
	/// </summary>
	public class HtmlElement: BaseHtmlElement
	{
		private string name;
		private List<Zenletia.Aggiorno.XHtml.Dec> decorations;
		private List<AttributeData> attributes;
		private List<AttributeData> unknownAttributes;
		private List<Zenletia.Aggiorno.XHtml.BaseHtmlElement> childNodes;
		/// <summary>
		/// Checks the name, and that each attribute and unknown attribute here has an equal entry
		/// in the other element; the check runs one way, so another with extra attributes still
		/// matches, and decorations and children are not compared.
		/// </summary>
		public bool SameNonChildInformation(HtmlElement another) {
			return (another.name == name) &&
				!attributes.Exists( (AttributeData aData) => !another.attributes.Exists((AttributeData aData2) =>	aData.Equals(aData2)) ) &&
					!unknownAttributes.Exists((AttributeData aData) => !another.unknownAttributes.Exists((AttributeData aData2) => aData.Equals(aData2)));
		}
		public string Name {
			get {
				return this.name;
			}
			set {
				this.name = value;
			}
		}
		
		public List<Zenletia.Aggiorno.XHtml.Dec> Decorations {
			get {
				return this.decorations;
			}
			set {
				this.decorations = value;
			}
		}
		
		public List<AttributeData> Attributes {
			get {
				return this.attributes;
			}
			set {
				this.attributes = value;
			}
		}
		
		public List<AttributeData> UnknownAttributes {
			get {
				return this.unknownAttributes;
			}
			set {
				this.unknownAttributes = value;
			}
		}
		
		public List<Zenletia.Aggiorno.XHtml.BaseHtmlElement> ChildNodes {
			get {
				return this.childNodes;
			}
			set {
				this.childNodes = value;
			}
		}
		
		public HtmlElement()
		{
			this.name = string.Empty;
			this.decorations = new List<Zenletia.Aggiorno.XHtml.Dec>();
			this.attributes = new List<AttributeData>();
			this.unknownAttributes = new List<AttributeData>();
			this.childNodes = new List<Zenletia.Aggiorno.XHtml.BaseHtmlElement>();
		}
		
		/// <summary>
		/// Keeps the given lists themselves, so later changes made through the caller's references
		/// show up in this element.
		/// </summary>
		public HtmlElement(string name, List<Zenletia.Aggiorno.XHtml.Dec> decorations, List<AttributeData> attributes, List<AttributeData> unknownAttributes, List<Zenletia.Aggiorno.XHtml.BaseHtmlElement> childNodes)
		{
			this.name = name;
			this.decorations = decorations;
			this.attributes = attributes;
			this.unknownAttributes = unknownAttributes;
			this.childNodes = childNodes;
		}
		
		public HtmlElement(string name, List<AttributeData> attributes, List<AttributeData> unknownAttributes, List<Zenletia.Aggiorno.XHtml.BaseHtmlElement> childNodes)
		{
			this.name = name;
			this.decorations = new List<Zenletia.Aggiorno.XHtml.Dec>();
			this.attributes = attributes;
			this.unknownAttributes = unknownAttributes;
			this.childNodes = childNodes;
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement(this.name, "urn:xhtml.ais");
			foreach (AttributeData item in this.attributes) {
				// Attributes are written without a namespace, under their stored names.
				w.WriteAttributeString(item.Name, item.Value);
			}
			// The wrapper is written even when empty, so it always sits first and ReadFrom finds
			// it at position 0.
			w.WriteStartElement("unknownAttributes", "urn:xhtml.ais");
			foreach (AttributeData item in this.unknownAttributes) {
				w.WriteStartElement("unknownAttribute", "urn:xhtml.ais");
				w.WriteAttributeString("name", item.Name);
				w.WriteAttributeString("value", item.Value);
				w.WriteEndElement();
			}
			w.WriteEndElement();
			// Decorations can be null after the five-list constructor or the setter; then no decs
			// block is written.
			if ((null != this.Decorations)) {
				w.WriteStartElement("decs", "urn:xhtml.ais");
				foreach (Zenletia.Aggiorno.XHtml.Dec item in this.decorations) {
					item.WriteTo(w);
				}
				w.WriteEndElement();
			}
			MyUtils.WriteAllTo(this.childNodes, w);
			w.WriteEndElement();
		}
		
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			HtmlElement item = new HtmlElement();
			// Name is the qualified name, so a prefix on the element stays part of the stored
			// name.
			item.name = element.Name;
			int index = 0;
			item.attributes = new List<AttributeData>();
			foreach (XmlAttribute att in element.Attributes) {
				// Namespace declarations are dropped; every other attribute is kept under its
				// qualified name.
				if (att.NamespaceURI != "http://www.w3.org/2000/xmlns/")
					item.attributes.Add(new AttributeData(att.Name, att.Value));
			}
			item.unknownAttributes = new List<AttributeData>();
			// Each optional block is taken only if it sits exactly at the current index, and index
			// then moves past it so the children start after it.
			if ((element.ChildNodes.Count > index) && (element.ChildNodes[index].LocalName == "unknownAttributes")) {
				// The foreach casts each child to XmlElement, so a whitespace or text node inside
				// the wrapper throws.
				foreach (XmlElement child in element.ChildNodes[index].ChildNodes) {
					if (child.LocalName == "unknownAttribute")
						item.unknownAttributes.Add(new AttributeData(child.Attributes["name"].Value, child.Attributes["value"].Value));
				}
				index++;
			}
			item.decorations = new List<Zenletia.Aggiorno.XHtml.Dec>();
			if ((element.ChildNodes.Count > index) && (element.ChildNodes[index].LocalName == "decs")) {
				foreach (XmlElement child in element.ChildNodes[index].ChildNodes) {
					item.decorations.Add(((Zenletia.Aggiorno.XHtml.Dec)(MyUtils.ReadSingleFrom(child))));
				}
				index++;
			}
			item.childNodes = new List<Zenletia.Aggiorno.XHtml.BaseHtmlElement>();
			// Every remaining child node must be an element whose registered reader returns a
			// BaseHtmlElement.
			for (int i = index; (i < element.ChildNodes.Count); i = (i + 1)) {
				item.childNodes.Add(((Zenletia.Aggiorno.XHtml.BaseHtmlElement)(MyUtils.ReadSingleFrom(element.ChildNodes[i]))));
			}
			return item;
		}
	}
	
	public static class SimpleHtmlRepresentationReadCodeReg
	{
		public static void RegisterElements()
		{
			Zenletia.Aggiorno.Decorations.ReadCodeReg.RegisterElements();
			Zenletia.Aggiorno.XHtml.ReadCodeReg.RegisterElements();
			Zenletia.Aggiorno.AspNet.ReadCodeReg.RegisterElements();
			Zenletia.Aggiorno.SpecialNodes.ReadCodeReg.RegisterElements();
			// The names are copied first so Register can write into the same dictionary without it
			// being enumerated; the lookup needs the calls above to have registered at least one
			// name in urn:xhtml.ais.
			foreach (string name in new List<string>(MyUtils.GetAllForNamespace("urn:xhtml.ais"))) {
				switch (name) {
					case "Comment":break;
					case "unknownAttributes":break;
					case "unknownAttribute":break;
					case "Spaces":break;
					case "UnknownTag":break;
					case "PositionDecoration":break;
					case "decs":break;
					case "doctype":break;
					case "LiteralTextNode":break;
					// Every name not listed above gets HtmlElement.ReadFrom as its reader; the
					// listed names keep whatever reader was registered for them.
					default: {
						MyUtils.Register("urn:xhtml.ais", name, HtmlElement.ReadFrom);
						break;
					}
				}
			}
			// Also maps the local name HtmlElement itself to this reader.
			MyUtils.Register("urn:xhtml.ais", "HtmlElement", HtmlElement.ReadFrom);
		}
	}
}
