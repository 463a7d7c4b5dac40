/*
 * Reuses the five string attributes inherited from AspEntity and gives them a reader and a writer
 * of their own, under the element name aspNetPageDirective in the urn:asp.ais namespace. ReadFrom
 * fills the inherited properties from attributes of the same names and reads optional
 * unknownAttributes and decs children by position. WriteTo writes the inherited fields directly
 * and so replaces AspEntity's element name.
 */
using System;
using System.Xml;
using Zenletia.Aggiorno;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.AspNet {
public class AspNetPageDirective : AspEntity {
    
	public AspNetPageDirective() {
    }

	/// <summary>
	/// Values go in through the inherited virtual setters, whereas WriteTo reads the protected
	/// fields. A subclass that overrides a setter therefore decides what gets written. Children are
	/// matched only at the front: unknownAttributes at index 0, then decs at the next index.
	/// </summary>
	public static AbstractSyntaxNode ReadFrom(XmlElement element) {
        AspNetPageDirective node;
        node = new AspNetPageDirective();
        int elementIndex = 0;
        node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
        node.Language = MyUtils.GetAttributeValue(element.Attributes["Language"]);
        node.AutoEventWireup = MyUtils.GetAttributeValue(element.Attributes["AutoEventWireup"]);
        node.CodeFile = MyUtils.GetAttributeValue(element.Attributes["CodeFile"]);
        node.CodeBehind = MyUtils.GetAttributeValue(element.Attributes["CodeBehind"]);
        node.Inherits = MyUtils.GetAttributeValue(element.Attributes["Inherits"]);
        if (elementIndex < element.ChildNodes.Count) {
            if (element.ChildNodes[elementIndex].LocalName == "unknownAttributes") {
                node.UnknownAttributes = ((UnknownAttributes)(MyUtils.ReadSingleFrom(element.ChildNodes[elementIndex])));
                elementIndex = (elementIndex + 1);
            }
        }
        if (elementIndex < element.ChildNodes.Count) {
            if (element.ChildNodes[elementIndex].LocalName == "decs") {
                node.Decs = ((Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[elementIndex])));
                elementIndex = (elementIndex + 1);
            }
        }
        return node;
	}
	
	/// <summary>
	/// This override, not the AspEntity version, supplies the element name aspNetPageDirective. The
	/// attributes keep AspEntity's order, and each is omitted when its field is null.
	/// </summary>
	public override void WriteTo(XmlWriter w) {
        w.WriteStartElement("aspNetPageDirective", "urn:asp.ais");
		if (this._name != null) {
			w.WriteAttributeString("name", this._name);
		}
        if (this._Language != null) {
            w.WriteAttributeString("Language", this._Language);
        }
        if (this._AutoEventWireup != null) {
            w.WriteAttributeString("AutoEventWireup", this._AutoEventWireup);
        }
        if (this._CodeFile != null) {
            w.WriteAttributeString("CodeFile", this._CodeFile);
        }
        if (this._CodeBehind != null) {
            w.WriteAttributeString("CodeBehind", this._CodeBehind);
        }
        if (this._Inherits != null) {
            w.WriteAttributeString("Inherits", this._Inherits);
        }
        if (this.UnknownAttributes != null) {
            UnknownAttributes.WriteTo(w);
        }
        if (this.Decs != null) {
            Decs.WriteTo(w);
        }
        w.WriteEndElement();
	}

    public override bool Equals(object obj) {
        return obj != null && typeof(AspNetPageDirective).IsAssignableFrom(obj.GetType());
    }
    
    public override int GetHashCode() { 
        return base.GetHashCode();
    }
}
}
