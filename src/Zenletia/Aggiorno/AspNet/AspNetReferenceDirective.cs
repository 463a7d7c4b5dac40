/*
 * Converts a directive with Page, Control and virtualPath string attributes to and from an
 * aspNetReferenceDirective element in the urn:asp.ais namespace. ReadFrom fills a new node from
 * the attributes and from up to two leading children, unknownAttributes then decs. WriteTo emits
 * the same names and child order, and Equals compares the three strings.
 */
using System;
using System.Xml;
using Zenletia.Aggiorno;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.AspNet {
public class AspNetReferenceDirective : Directive {
    
    protected string _Page;
    
    protected string _Control;
    
    /// <summary>
    /// The field, and the XML attribute it maps to, are spelled virtualPath with a lower-case v,
    /// while the property is VirtualPath. ReadFrom and WriteTo both use the lower-case attribute
    /// name, so renaming it in one place alone would drop the value on a round trip.
    /// </summary>
    protected string _virtualPath;

	public AspNetReferenceDirective() {
    }

    public AspNetReferenceDirective(string _Page, string _Control, string _virtualPath) {
        this._Page = _Page;
        this._Control = _Control;
        this._virtualPath = _virtualPath;
    }
    
    public virtual string Page {
        get {
            return this._Page;
        }
        set {
            this._Page = value;
        }
    }
    
    public virtual string Control {
        get {
            return this._Control;
        }
        set {
            this._Control = value;
        }
    }
    
    public virtual string VirtualPath {
        get {
            return this._virtualPath;
        }
        set {
            this._virtualPath = value;
        }
    }
    
	/// <summary>
	/// An attribute spelled VirtualPath with a capital V is not picked up, because the lookup below
	/// uses virtualPath and attribute names are case-sensitive. Children are read only by position:
	/// unknownAttributes at index 0, then decs at the following index. For [decs,
	/// unknownAttributes], only decs is read.
	/// </summary>
	public static AbstractSyntaxNode ReadFrom(XmlElement element) {
        AspNetReferenceDirective node;
        node = new AspNetReferenceDirective();
        int elementIndex = 0;
        node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
        node.Page = MyUtils.GetAttributeValue(element.Attributes["Page"]);
        node.Control = MyUtils.GetAttributeValue(element.Attributes["Control"]);
        node.VirtualPath = MyUtils.GetAttributeValue(element.Attributes["virtualPath"]);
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
	/// Each of the three attributes is omitted when its field is null. The children are written
	/// after the attributes so that ReadFrom finds them at the front of the element.
	/// </summary>
	public override void WriteTo(XmlWriter w) {
        w.WriteStartElement("aspNetReferenceDirective", "urn:asp.ais");
		if (this._name != null) {
			w.WriteAttributeString("name", this._name);
		}
        if (this._Page != null) {
            w.WriteAttributeString("Page", this._Page);
        }
        if (this._Control != null) {
            w.WriteAttributeString("Control", this._Control);
        }
        if (this._virtualPath != null) {
            w.WriteAttributeString("virtualPath", this._virtualPath);
        }
        if (this.UnknownAttributes != null) {
            UnknownAttributes.WriteTo(w);
        }
        if (this.Decs != null) {
            Decs.WriteTo(w);
        }
        w.WriteEndElement();
	}

    /// <summary>
    /// The type test also accepts subclasses. Page, Control and virtualPath are each compared with
    /// MyUtils.CheckEqualObjects, stopping at the first mismatch.
    /// </summary>
    public override bool Equals(object obj) {
        return (obj != null && typeof(AspNetReferenceDirective).IsAssignableFrom(obj.GetType()) 
                    && MyUtils.CheckEqualObjects(this._Page, ((AspNetReferenceDirective)(obj))._Page) 
                    && MyUtils.CheckEqualObjects(this._Control, ((AspNetReferenceDirective)(obj))._Control) 
                    && MyUtils.CheckEqualObjects(this._virtualPath, ((AspNetReferenceDirective)(obj))._virtualPath));
    }
    
    public override int GetHashCode() { 
        return base.GetHashCode();
    }
}
}
