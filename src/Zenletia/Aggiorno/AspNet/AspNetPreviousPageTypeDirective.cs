/*
 * Converts a directive with TypeName and VirtualPath string attributes to and from an
 * aspNetPreviousPageTypeDirective element in the urn:asp.ais namespace. ReadFrom builds a node
 * from the element's attributes and its leading unknownAttributes and decs children. WriteTo
 * writes the same attribute names and children in matching order, and Equals compares the two
 * strings.
 */
using System;
using System.Xml;
using Zenletia.Aggiorno;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.AspNet {
public class AspNetPreviousPageTypeDirective : Directive {
    
    protected string _TypeName;
    
    protected string _VirtualPath;

	public AspNetPreviousPageTypeDirective() {
    }

    /// <summary>
    /// The two strings are stored positionally, and both are strings, so swapping them compiles and
    /// stores each value under the wrong attribute.
    /// </summary>
    public AspNetPreviousPageTypeDirective(string _TypeName, string _VirtualPath) {
        this._TypeName = _TypeName;
        this._VirtualPath = _VirtualPath;
    }
    
    public virtual string TypeName {
        get {
            return this._TypeName;
        }
        set {
            this._TypeName = value;
        }
    }
    
    public virtual string VirtualPath {
        get {
            return this._VirtualPath;
        }
        set {
            this._VirtualPath = value;
        }
    }
    
	/// <summary>
	/// Each attribute lookup is case-sensitive, and a missing attribute reaches GetAttributeValue
	/// as null. For children [unknownAttributes, decs], elementIndex moves from 0 to 1 to 2 and
	/// both are read. For [decs] only, the first check fails at index 0, the index stays 0, and
	/// decs is read there.
	/// </summary>
	public static AbstractSyntaxNode ReadFrom(XmlElement element) {
        AspNetPreviousPageTypeDirective node;
        node = new AspNetPreviousPageTypeDirective();
        int elementIndex = 0;
        node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
        node.TypeName = MyUtils.GetAttributeValue(element.Attributes["TypeName"]);
        node.VirtualPath = MyUtils.GetAttributeValue(element.Attributes["VirtualPath"]);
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
	/// TypeName and VirtualPath are written only when they are non-null. The children come after
	/// them, in the order ReadFrom checks for them.
	/// </summary>
	public override void WriteTo(XmlWriter w) {
        w.WriteStartElement("aspNetPreviousPageTypeDirective", "urn:asp.ais");
		if (this._name != null) {
			w.WriteAttributeString("name", this._name);
		}
        if (this._TypeName != null) {
            w.WriteAttributeString("TypeName", this._TypeName);
        }
        if (this._VirtualPath != null) {
            w.WriteAttributeString("VirtualPath", this._VirtualPath);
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
    /// Subclass instances pass the type test. The two fields are compared through
    /// MyUtils.CheckEqualObjects, and the comparison short-circuits on the first mismatch.
    /// </summary>
    public override bool Equals(object obj) {
        return (obj != null && typeof(AspNetPreviousPageTypeDirective).IsAssignableFrom(obj.GetType()) 
                    && MyUtils.CheckEqualObjects(this._TypeName, ((AspNetPreviousPageTypeDirective)(obj))._TypeName) 
                    && MyUtils.CheckEqualObjects(this._VirtualPath, ((AspNetPreviousPageTypeDirective)(obj))._VirtualPath));
    }
    
    public override int GetHashCode() { 
        return base.GetHashCode();
    }
}
}
