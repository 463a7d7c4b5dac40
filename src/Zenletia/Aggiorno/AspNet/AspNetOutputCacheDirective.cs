/*
 * Converts a directive with Src, TagName and TagPrefix string attributes to and from an
 * aspNetOutputCacheDirective element in the urn:asp.ais namespace. ReadFrom copies the attributes
 * and up to two leading children into a new node, WriteTo writes them back in the same shape, and
 * Equals compares the three strings. The attribute names used by ReadFrom and WriteTo must stay
 * identical, or values vanish on a round trip.
 */
using System;
using System.Xml;
using Zenletia.Aggiorno;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.AspNet {
public class AspNetOutputCacheDirective : Directive {
    
    protected string _Src;
    
    protected string _TagName;
    
    protected string _TagPrefix;

	public AspNetOutputCacheDirective() {
    }

    /// <summary>
    /// Stores the three strings as given, positionally. Name, UnknownAttributes and Decs are left
    /// to the base class.
    /// </summary>
    public AspNetOutputCacheDirective(string _Src, string _TagName, string _TagPrefix) {
        this._Src = _Src;
        this._TagName = _TagName;
        this._TagPrefix = _TagPrefix;
    }
    
    public virtual string Src {
        get {
            return this._Src;
        }
        set {
            this._Src = value;
        }
    }
    
    public virtual string TagName {
        get {
            return this._TagName;
        }
        set {
            this._TagName = value;
        }
    }
    
    public virtual string TagPrefix {
        get {
            return this._TagPrefix;
        }
        set {
            this._TagPrefix = value;
        }
    }
    
	/// <summary>
	/// Attributes are matched by exact, case-sensitive name and a missing one arrives at
	/// GetAttributeValue as null. Children are read by position only: unknownAttributes must be
	/// child 0, and decs must be the next child after it, or child 0 when unknownAttributes is
	/// absent. For [decs, unknownAttributes], only decs is read.
	/// </summary>
	public static AbstractSyntaxNode ReadFrom(XmlElement element) {
        AspNetOutputCacheDirective node;
        node = new AspNetOutputCacheDirective();
        int elementIndex = 0;
        node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
        node.Src = MyUtils.GetAttributeValue(element.Attributes["Src"]);
        node.TagName = MyUtils.GetAttributeValue(element.Attributes["TagName"]);
        node.TagPrefix = MyUtils.GetAttributeValue(element.Attributes["TagPrefix"]);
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
	/// Null fields are skipped, so an absent attribute stays absent after a read and write. The
	/// children are written after all the attributes in the order ReadFrom expects them.
	/// </summary>
	public override void WriteTo(XmlWriter w) {
        w.WriteStartElement("aspNetOutputCacheDirective", "urn:asp.ais");
		if (this._name != null) {
			w.WriteAttributeString("name", this._name);
		}
        if (this._Src != null) {
            w.WriteAttributeString("Src", this._Src);
        }
        if (this._TagName != null) {
            w.WriteAttributeString("TagName", this._TagName);
        }
        if (this._TagPrefix != null) {
            w.WriteAttributeString("TagPrefix", this._TagPrefix);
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
    /// The IsAssignableFrom check also accepts subclasses. Src, TagName and TagPrefix are compared
    /// with MyUtils.CheckEqualObjects, and the first mismatch ends the check.
    /// </summary>
    public override bool Equals(object obj) {
        return (obj != null && typeof(AspNetOutputCacheDirective).IsAssignableFrom(obj.GetType()) 
                    && MyUtils.CheckEqualObjects(this._Src, ((AspNetOutputCacheDirective)(obj))._Src) 
                    && MyUtils.CheckEqualObjects(this._TagName, ((AspNetOutputCacheDirective)(obj))._TagName) 
                    && MyUtils.CheckEqualObjects(this._TagPrefix, ((AspNetOutputCacheDirective)(obj))._TagPrefix));
    }
    
    public override int GetHashCode() { 
        return base.GetHashCode();
    }
}
}
