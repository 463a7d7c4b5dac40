/*
 * Maps a directive with AName and Src attributes to and from an element named
 * aspNetAssemblyDirective in the urn:asp.ais namespace. ReadFrom builds a node from the element's
 * attributes and its leading children. WriteTo emits the same attribute names and children in the
 * order ReadFrom looks for them, and Equals compares the two string fields.
 */
using System;
using System.Xml;
using Zenletia.Aggiorno;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.AspNet {
public class AspNetAssemblyDirective : Directive {
    
    protected string _AName;
    
    protected string _Src;

	public AspNetAssemblyDirective() {
    }

    public AspNetAssemblyDirective(string _AName, string _Src) {
        this._AName = _AName;
        this._Src = _Src;
    }
    
    public virtual string AName {
        get {
            return this._AName;
        }
        set {
            this._AName = value;
        }
    }
    
    public virtual string Src {
        get {
            return this._Src;
        }
        set {
            this._Src = value;
        }
    }
    
	/// <summary>
	/// Attributes are looked up by exact, case-sensitive name. Children are matched by position:
	/// unknownAttributes is taken only at index 0, and decs only at the index left after that step.
	/// For children [unknownAttributes, decs] the index goes from 0 to 1 to 2 and both are read;
	/// for [decs] only the second check matches. For [decs, unknownAttributes], unknownAttributes
	/// is never read. ChildNodes counts text and comment nodes too, so one in front stops the
	/// match.
	/// </summary>
	public static AbstractSyntaxNode ReadFrom(XmlElement element) {
        AspNetAssemblyDirective node;
        node = new AspNetAssemblyDirective();
        int elementIndex = 0;
        node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
        node.AName = MyUtils.GetAttributeValue(element.Attributes["AName"]);
        node.Src = MyUtils.GetAttributeValue(element.Attributes["Src"]);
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
	/// A null field omits its attribute. The children come after all the attributes,
	/// unknownAttributes first and then decs, which is the order ReadFrom expects.
	/// </summary>
	public override void WriteTo(XmlWriter w) {
        w.WriteStartElement("aspNetAssemblyDirective", "urn:asp.ais");
		if (this._name != null) {
			w.WriteAttributeString("name", this._name);
		}
        if (this._AName != null) {
            w.WriteAttributeString("AName", this._AName);
        }
        if (this._Src != null) {
            w.WriteAttributeString("Src", this._Src);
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
        return (obj != null && typeof(AspNetAssemblyDirective).IsAssignableFrom(obj.GetType()) 
                    && MyUtils.CheckEqualObjects(this._AName, ((AspNetAssemblyDirective)(obj))._AName) 
                    && MyUtils.CheckEqualObjects(this._Src, ((AspNetAssemblyDirective)(obj))._Src));
    }
    
    public override int GetHashCode() { 
        return base.GetHashCode();
    }
}
}
