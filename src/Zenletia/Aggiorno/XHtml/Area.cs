/*
 * Models an XHTML area element as a set of string attributes that can be loaded from and saved
 * back to XML. ReadFrom starts from an empty instance and fills every attribute through the
 * property setters. It then takes an optional unknownAttributes child and an optional decs child
 * by position. WriteTo emits the non-null attributes in a fixed order, then the same two children
 * in the same order, under a fixed namespace, so its output has the layout ReadFrom expects. No
 * value is parsed or validated, so attribute text passes through as written. Equals compares the
 * twenty-six attribute fields, and GetHashCode defers to the base class.
 */
using System.Xml;
namespace Zenletia.Aggiorno.XHtml
{  
/// <remarks/>
public class Area : BaseHtmlElement {
    /// <summary>
    /// Each field holds the raw attribute text; null means the attribute is left out when written.
    /// </summary>
    protected string _id;
    protected string _class;
    protected string _style;
    protected string _title;
    protected string _lang;
    protected string _dir;
    /// <summary>
    /// The on* fields hold script text as plain strings. Nothing in this class runs, parses or
    /// checks it, and it is written back unchanged.
    /// </summary>
    protected string _onclick;
    protected string _ondblclick;
    protected string _onmousedown;
    protected string _onmouseup;
    protected string _onmouseover;
    protected string _onmousemove;
    protected string _onmouseout;
    protected string _onkeypress;
    protected string _onkeydown;
    protected string _onkeyup;
    protected string _accesskey;
    /// <summary>
    /// Held as text even though it names a position, so a value such as "abc" or "-5" is stored and
    /// written back without complaint.
    /// </summary>
    protected string _tabindex;
    protected string _onfocus;
    protected string _onblur;
    /// <summary>
    /// Shape and coords are separate strings and are never checked against each other. For example,
    /// shape "circle" with coords "1,2" is kept as it is.
    /// </summary>
    protected string _shape;
    protected string _coords;
    protected string _href;
    /// <summary>
    /// A string rather than a flag. The attribute appears on output whenever this is non-null and
    /// carries whatever text it holds; for example, "nohref" gives nohref="nohref".
    /// </summary>
    protected string _nohref;
    protected string _alt;
    protected string _target;

    
    /// <summary>
    /// Leaves every field null, so an Area made this way writes an element with no attributes until
    /// setters are called. ReadFrom starts from this state.
    /// </summary>
    public Area()
    {
    }
    
    /// <summary>
    /// Takes all twenty-six attributes positionally, in field order and all typed string, so two
    /// swapped arguments compile without error. Pass null for any attribute that should be left out
    /// when written.
    /// </summary>
    public Area(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _accesskey, string _tabindex, string _onfocus, string _onblur, string _shape, string _coords, string _href, string _nohref, string _alt, string _target) {
    // The parameters share the field names, so the this. prefix is what makes each line store into
    // the field. Without it the parameter would be assigned to itself and the field would stay
    // null.
    this._id = _id;
    this._class = _class;
    this._style = _style;
    this._title = _title;
    this._lang = _lang;
    this._dir = _dir;
    this._onclick = _onclick;
    this._ondblclick = _ondblclick;
    this._onmousedown = _onmousedown;
    this._onmouseup = _onmouseup;
    this._onmouseover = _onmouseover;
    this._onmousemove = _onmousemove;
    this._onmouseout = _onmouseout;
    this._onkeypress = _onkeypress;
    this._onkeydown = _onkeydown;
    this._onkeyup = _onkeyup;
    this._accesskey = _accesskey;
    this._tabindex = _tabindex;
    this._onfocus = _onfocus;
    this._onblur = _onblur;
    this._shape = _shape;
    this._coords = _coords;
    this._href = _href;
    this._nohref = _nohref;
    this._alt = _alt;
    this._target = _target;
}
    
/// <remarks/>
public virtual string Id {
    // Each property is virtual and only passes through to its field. WriteTo and Equals read the
    // protected fields directly, so an overriding getter in a subclass does not change what is
    // written or compared.
    get {
        return this._id;
    }
    set {
        // Accepts any string, including null, with no checks. Setting null removes the attribute
        // from the next WriteTo output.
        this._id = value;
    }
}
    
/// <remarks/>
public virtual string Class {
    get {
        return this._class;
    }
    set {
        this._class = value;
    }
}
    
/// <remarks/>
public virtual string Style {
    get {
        return this._style;
    }
    set {
        this._style = value;
    }
}
    
/// <remarks/>
public virtual string Title {
    get {
        return this._title;
    }
    set {
        this._title = value;
    }
}
    
/// <remarks/>
public virtual string Lang {
    get {
        return this._lang;
    }
    set {
        this._lang = value;
    }
}
    
/// <remarks/>
public virtual string Dir {
    get {
        return this._dir;
    }
    set {
        this._dir = value;
    }
}
    
/// <remarks/>
public virtual string Onclick {
    get {
        return this._onclick;
    }
    set {
        this._onclick = value;
    }
}
    
/// <remarks/>
public virtual string Ondblclick {
    get {
        return this._ondblclick;
    }
    set {
        this._ondblclick = value;
    }
}
    
/// <remarks/>
public virtual string Onmousedown {
    get {
        return this._onmousedown;
    }
    set {
        this._onmousedown = value;
    }
}
    
/// <remarks/>
public virtual string Onmouseup {
    get {
        return this._onmouseup;
    }
    set {
        this._onmouseup = value;
    }
}
    
/// <remarks/>
public virtual string Onmouseover {
    get {
        return this._onmouseover;
    }
    set {
        this._onmouseover = value;
    }
}
    
/// <remarks/>
public virtual string Onmousemove {
    get {
        return this._onmousemove;
    }
    set {
        this._onmousemove = value;
    }
}
    
/// <remarks/>
public virtual string Onmouseout {
    get {
        return this._onmouseout;
    }
    set {
        this._onmouseout = value;
    }
}
    
/// <remarks/>
public virtual string Onkeypress {
    get {
        return this._onkeypress;
    }
    set {
        this._onkeypress = value;
    }
}
    
/// <remarks/>
public virtual string Onkeydown {
    get {
        return this._onkeydown;
    }
    set {
        this._onkeydown = value;
    }
}
    
/// <remarks/>
public virtual string Onkeyup {
    get {
        return this._onkeyup;
    }
    set {
        this._onkeyup = value;
    }
}
    
/// <remarks/>
public virtual string Accesskey {
    get {
        return this._accesskey;
    }
    set {
        this._accesskey = value;
    }
}
    
/// <remarks/>
public virtual string Tabindex {
    get {
        return this._tabindex;
    }
    set {
        this._tabindex = value;
    }
}
    
/// <remarks/>
public virtual string Onfocus {
    get {
        return this._onfocus;
    }
    set {
        this._onfocus = value;
    }
}
    
/// <remarks/>
public virtual string Onblur {
    get {
        return this._onblur;
    }
    set {
        this._onblur = value;
    }
}
    
/// <remarks/>
public virtual string Shape {
    get {
        return this._shape;
    }
    set {
        this._shape = value;
    }
}
    
/// <remarks/>
public virtual string Coords {
    get {
        return this._coords;
    }
    set {
        this._coords = value;
    }
}
    
/// <remarks/>
public virtual string Href {
    // Returned exactly as stored; the link is not parsed, resolved or checked here.
    get {
        return this._href;
    }
    set {
        this._href = value;
    }
}
    
/// <remarks/>
public virtual string Nohref {
    get {
        return this._nohref;
    }
    set {
        this._nohref = value;
    }
}
    
/// <remarks/>
public virtual string Alt {
    get {
        return this._alt;
    }
    set {
        this._alt = value;
    }
}
    
/// <remarks/>
public virtual string Target {
    get {
        return this._target;
    }
    set {
        this._target = value;
    }
}

    /// <summary>
    /// Builds an Area from its XML form. The element's name and namespace are not checked.
    /// </summary>
    public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
    {
        // ReadFrom always builds a plain Area, so XML written by a subclass comes back as an Area
        // and any subclass-only state is lost.
        Area node = new Area();
        // Index of the next child node to read; the optional children are matched in a fixed
        // order.
        int i = 0;

        // attributes
        node.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
        // Attribute lookups go by local name only. Each value is passed through GetAttributeValue
        // as it stands, so text such as coords or tabindex is never parsed or checked here.
        node.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
        // The collection indexer returns null when no attribute has that name, and that null is
        // what GetAttributeValue receives. Well-formed XML cannot repeat an attribute name on one
        // element, so each lookup finds at most one match.
        node.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
        node.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
        // The indexer matches the qualified name, so a prefixed attribute such as xml:lang is not
        // found by this lookup.
        node.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
        node.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
        node.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
        node.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
        node.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
        node.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
        node.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
        node.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
        node.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
        node.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
        node.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
        node.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
        node.Accesskey = MyUtils.GetAttributeValue(element.Attributes["accesskey"]);
        node.Tabindex = MyUtils.GetAttributeValue(element.Attributes["tabindex"]);
        node.Onfocus = MyUtils.GetAttributeValue(element.Attributes["onfocus"]);
        node.Onblur = MyUtils.GetAttributeValue(element.Attributes["onblur"]);
        node.Shape = MyUtils.GetAttributeValue(element.Attributes["shape"]);
        node.Coords = MyUtils.GetAttributeValue(element.Attributes["coords"]);
        node.Href = MyUtils.GetAttributeValue(element.Attributes["href"]);
        node.Nohref = MyUtils.GetAttributeValue(element.Attributes["nohref"]);
        node.Alt = MyUtils.GetAttributeValue(element.Attributes["alt"]);
        node.Target = MyUtils.GetAttributeValue(element.Attributes["target"]);

        // xml nodes
        if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes")
        {
            // ChildNodes also counts text, comment and whitespace nodes. If such a node comes
            // first, for example indentation whitespace kept when the document was loaded, its
            // LocalName does not match here or in the decs check, and both optional children are
            // skipped.
            node.UnknownAttributes = (Zenletia.Aggiorno.XHtml.UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
            // Moving i past the consumed child lets the decs check look at the next sibling
            // instead of the same node.
            ++i;
        }
        // A decs child is picked up only right after unknownAttributes, or as the first child when
        // that one is absent. This order must match WriteTo, or a round trip loses the node.
        if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs")
        {
            // If ReadSingleFrom yields a non-null object of another type for this child, the cast
            // throws InvalidCastException and the whole read fails.
            node.Decs = (Zenletia.Aggiorno.XHtml.Decs)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
            // After this increment i is not used again in Area, since no further children are
            // read.
            ++i;
        }

        // Children after the optional two are ignored, because an Area holds no nested elements.
        return node;
    }

    /// <summary>
    /// Writes the element in the same layout ReadFrom expects: attributes first, then
    /// unknownAttributes, then decs.
    /// </summary>
    public override void WriteTo(System.Xml.XmlWriter w)
    {
        // The output namespace is fixed. ReadFrom does not compare it, so other namespaces also
        // read back.
        w.WriteStartElement("area", "urn:xhtml.ais");
        
        // attributes
        if (this._id != null)
        {
            // ToString on a string returns the same text, so the value goes out unchanged. The
            // XmlWriter itself escapes characters such as & and < in attribute values.
            w.WriteAttributeString("id", this._id.ToString());
        } 
        // Attributes go out in this fixed field order whatever their order in the source. A
        // read-and-write trip can therefore reorder attributes, but it does not change their
        // values.
        if (this._class != null)
        {
            w.WriteAttributeString("class", this._class.ToString());
        } 
        if (this._style != null)
        {
            w.WriteAttributeString("style", this._style.ToString());
        } 
        if (this._title != null)
        {
            w.WriteAttributeString("title", this._title.ToString());
        } 
        if (this._lang != null)
        {
            w.WriteAttributeString("lang", this._lang.ToString());
        } 
        if (this._dir != null)
        {
            w.WriteAttributeString("dir", this._dir.ToString());
        } 
        if (this._onclick != null)
        {
            w.WriteAttributeString("onclick", this._onclick.ToString());
        } 
        if (this._ondblclick != null)
        {
            w.WriteAttributeString("ondblclick", this._ondblclick.ToString());
        } 
        if (this._onmousedown != null)
        {
            w.WriteAttributeString("onmousedown", this._onmousedown.ToString());
        } 
        if (this._onmouseup != null)
        {
            w.WriteAttributeString("onmouseup", this._onmouseup.ToString());
        } 
        if (this._onmouseover != null)
        {
            w.WriteAttributeString("onmouseover", this._onmouseover.ToString());
        } 
        if (this._onmousemove != null)
        {
            w.WriteAttributeString("onmousemove", this._onmousemove.ToString());
        } 
        if (this._onmouseout != null)
        {
            w.WriteAttributeString("onmouseout", this._onmouseout.ToString());
        } 
        if (this._onkeypress != null)
        {
            w.WriteAttributeString("onkeypress", this._onkeypress.ToString());
        } 
        if (this._onkeydown != null)
        {
            w.WriteAttributeString("onkeydown", this._onkeydown.ToString());
        } 
        if (this._onkeyup != null)
        {
            w.WriteAttributeString("onkeyup", this._onkeyup.ToString());
        } 
        if (this._accesskey != null)
        {
            w.WriteAttributeString("accesskey", this._accesskey.ToString());
        } 
        if (this._tabindex != null)
        {
            w.WriteAttributeString("tabindex", this._tabindex.ToString());
        } 
        if (this._onfocus != null)
        {
            w.WriteAttributeString("onfocus", this._onfocus.ToString());
        } 
        if (this._onblur != null)
        {
            w.WriteAttributeString("onblur", this._onblur.ToString());
        } 
        if (this._shape != null)
        {
            w.WriteAttributeString("shape", this._shape.ToString());
        } 
        if (this._coords != null)
        {
            w.WriteAttributeString("coords", this._coords.ToString());
        } 
        if (this._href != null)
        {
            w.WriteAttributeString("href", this._href.ToString());
        } 
        if (this._nohref != null)
        {
            w.WriteAttributeString("nohref", this._nohref.ToString());
        } 
        if (this._alt != null)
        {
            w.WriteAttributeString("alt", this._alt.ToString());
        } 
        if (this._target != null)
        {
            w.WriteAttributeString("target", this._target.ToString());
        } 
        
        // xml nodes
        if (base.UnknownAttributes != null)
        {
            // The children must follow every attribute. Once the writer has written child content,
            // a later WriteAttributeString on this element throws InvalidOperationException.
            base.UnknownAttributes.WriteTo(w);
        }
        if (base.Decs != null)
        {
            // Decs is written after unknownAttributes because ReadFrom only looks for it at the
            // position after that child.
            base.Decs.WriteTo(w);
        }

        // When neither child is written, the writer closes the element in short form, as <area ...
        // />.
        w.WriteEndElement();
    }

    /// <summary>
    /// Compares only the attribute fields. UnknownAttributes and Decs are not part of equality, so
    /// two areas that differ only in those are equal.
    /// </summary>
    public override bool Equals(object obj)
    {
    	// IsAssignableFrom lets any subclass of Area pass the type check. An Area can therefore
    	// equal an instance of a derived type.
    	return obj != null && typeof(Area).IsAssignableFrom(obj.GetType()) &&
            
    		MyUtils.CheckEqualObjects(this._id, ((Area)obj)._id) &&
    		MyUtils.CheckEqualObjects(this._class, ((Area)obj)._class) &&
    		MyUtils.CheckEqualObjects(this._style, ((Area)obj)._style) &&
    		MyUtils.CheckEqualObjects(this._title, ((Area)obj)._title) &&
    		MyUtils.CheckEqualObjects(this._lang, ((Area)obj)._lang) &&
    		MyUtils.CheckEqualObjects(this._dir, ((Area)obj)._dir) &&
    		MyUtils.CheckEqualObjects(this._onclick, ((Area)obj)._onclick) &&
    		MyUtils.CheckEqualObjects(this._ondblclick, ((Area)obj)._ondblclick) &&
    		MyUtils.CheckEqualObjects(this._onmousedown, ((Area)obj)._onmousedown) &&
    		MyUtils.CheckEqualObjects(this._onmouseup, ((Area)obj)._onmouseup) &&
    		MyUtils.CheckEqualObjects(this._onmouseover, ((Area)obj)._onmouseover) &&
    		MyUtils.CheckEqualObjects(this._onmousemove, ((Area)obj)._onmousemove) &&
    		MyUtils.CheckEqualObjects(this._onmouseout, ((Area)obj)._onmouseout) &&
    		MyUtils.CheckEqualObjects(this._onkeypress, ((Area)obj)._onkeypress) &&
    		MyUtils.CheckEqualObjects(this._onkeydown, ((Area)obj)._onkeydown) &&
    		MyUtils.CheckEqualObjects(this._onkeyup, ((Area)obj)._onkeyup) &&
    		MyUtils.CheckEqualObjects(this._accesskey, ((Area)obj)._accesskey) &&
    		MyUtils.CheckEqualObjects(this._tabindex, ((Area)obj)._tabindex) &&
    		MyUtils.CheckEqualObjects(this._onfocus, ((Area)obj)._onfocus) &&
    		MyUtils.CheckEqualObjects(this._onblur, ((Area)obj)._onblur) &&
    		MyUtils.CheckEqualObjects(this._shape, ((Area)obj)._shape) &&
    		MyUtils.CheckEqualObjects(this._coords, ((Area)obj)._coords) &&
    		MyUtils.CheckEqualObjects(this._href, ((Area)obj)._href) &&
    		MyUtils.CheckEqualObjects(this._nohref, ((Area)obj)._nohref) &&
    		MyUtils.CheckEqualObjects(this._alt, ((Area)obj)._alt) &&
    		MyUtils.CheckEqualObjects(this._target, ((Area)obj)._target);
    }

    /// <summary>
    /// Uses the base hash, not the attribute fields compared in Equals.
    /// </summary>
    public override int GetHashCode()
    {
    	return base.GetHashCode();
    }

}
}
