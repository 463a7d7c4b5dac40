/*
 * Holds five directive attributes as raw strings and writes them as one XML element in the
 * urn:asp.ais namespace, together with the base Directive's name, UnknownAttributes and Decs. The
 * fields are protected so that AspNetPageDirective can read and write them directly. The virtual
 * properties only wrap the fields. WriteTo and Equals read the fields themselves, so a subclass
 * that overrides a getter changes neither the XML output nor equality.
 */
using System.Xml;
using Zenletia.Aggiorno;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.AspNet {
public class AspEntity : Directive {
    
    protected string _Language;
    
    protected string _AutoEventWireup;
    
    protected string _CodeFile;
    
    protected string _CodeBehind;
    
    protected string _Inherits;

	public AspEntity() {
    }

    /// <summary>
    /// Parameters map by position onto the fields, and all of them are strings. Swapping two
    /// arguments still compiles and silently stores a value under the wrong attribute. Name,
    /// UnknownAttributes and Decs are not set here and keep whatever the base Directive gives them.
    /// </summary>
    public AspEntity(string _Language, string _AutoEventWireup, string _CodeFile, string _CodeBehind, string _Inherits) {
        this._Language = _Language;
        this._AutoEventWireup = _AutoEventWireup;
        this._CodeFile = _CodeFile;
        this._CodeBehind = _CodeBehind;
        this._Inherits = _Inherits;
    }
    
    public virtual string Language {
        get {
            return this._Language;
        }
        set {
            this._Language = value;
        }
    }
    
    public virtual string AutoEventWireup {
        get {
            return this._AutoEventWireup;
        }
        set {
            this._AutoEventWireup = value;
        }
    }
    
    public virtual string CodeFile {
        get {
            return this._CodeFile;
        }
        set {
            this._CodeFile = value;
        }
    }
    
    public virtual string CodeBehind {
        get {
            return this._CodeBehind;
        }
        set {
            this._CodeBehind = value;
        }
    }
    
    public virtual string Inherits {
        get {
            return this._Inherits;
        }
        set {
            this._Inherits = value;
        }
    }
	
	/// <summary>
	/// Each attribute is written only when its field is non-null, so a null field leaves the
	/// attribute out entirely, while an empty string is still written as an empty attribute. All
	/// attributes are written before the child writes because XmlWriter accepts attributes only
	/// until element content starts.
	/// </summary>
	public override void WriteTo(XmlWriter w) {
        w.WriteStartElement("AspEntity", "urn:asp.ais");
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

    /// <summary>
    /// The IsAssignableFrom test lets obj be an AspEntity or any subclass of it. Each of the five
    /// fields is passed to MyUtils.CheckEqualObjects, and the &amp;&amp; chain stops at the first
    /// pair that fails.
    /// </summary>
    public override bool Equals(object obj) {
        return (obj != null && typeof(AspEntity).IsAssignableFrom(obj.GetType()) 
                    && MyUtils.CheckEqualObjects(this._Language, ((AspEntity)(obj))._Language) 
                    && MyUtils.CheckEqualObjects(this._AutoEventWireup, ((AspEntity)(obj))._AutoEventWireup) 
                    && MyUtils.CheckEqualObjects(this._CodeFile, ((AspEntity)(obj))._CodeFile) 
                    && MyUtils.CheckEqualObjects(this._CodeBehind, ((AspEntity)(obj))._CodeBehind) 
                    && MyUtils.CheckEqualObjects(this._Inherits, ((AspEntity)(obj))._Inherits));
    }
    
    public override int GetHashCode() { 
        return base.GetHashCode();
    }
}
}
