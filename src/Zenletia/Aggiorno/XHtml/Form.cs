/*
 * Models an XHTML form element as a set of string attributes plus nested element content, loaded
 * from and saved back to XML. ReadFrom fills a fresh instance's attributes through its setters and
 * takes an optional unknownAttributes child and an optional decs child by position. It then hands
 * every remaining child to the content reader, starting at the index it reached. WriteTo mirrors
 * that layout: non-null attributes, the two optional children, then the nested collection, all
 * under a fixed namespace. No attribute value is parsed or validated. Equals compares the
 * twenty-four attribute fields only, and GetHashCode defers to the base class.
 */
using System;
using System.Xml;
namespace Zenletia.Aggiorno.XHtml
{  
/// <remarks/>
public class Form : FormContent {
    /// <summary>
    /// Same attribute layout as Area, with form-specific fields; _accept_charset maps to the
    /// hyphenated accept-charset attribute.
    /// </summary>
    protected string _id;
    protected string _class;
    protected string _style;
    protected string _title;
    protected string _lang;
    protected string _dir;
    /// <summary>
    /// Event attributes are kept as script text and written back unchanged; nothing here runs or
    /// checks them.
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
    /// <summary>
    /// The submission target is stored as raw text; it is not parsed or checked as a URL.
    /// </summary>
    protected string _action;
    /// <summary>
    /// Any string is accepted and its case is kept, so nothing restricts this to particular request
    /// methods.
    /// </summary>
    protected string _method;
    /// <summary>
    /// Kept as plain text, with no check that it names a known content type.
    /// </summary>
    protected string _enctype;
    protected string _onsubmit;
    protected string _onreset;
    protected string _accept;
    protected string _accept_charset;
    protected string _target;

    
    /// <summary>
    /// Leaves every attribute null, so a new Form writes no attributes. ReadFrom starts from this
    /// state.
    /// </summary>
    public Form()
    {
    }
    
    /// <summary>
    /// Takes twenty-four positional string parameters in field order, so swapped arguments compile
    /// without error. Null leaves that attribute out of the output.
    /// </summary>
    public Form(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _action, string _method, string _enctype, string _onsubmit, string _onreset, string _accept, string _accept_charset, string _target) {
    // The parameters share the field names, so the this. prefix is needed for the value to reach
    // the field instead of being assigned back to the parameter.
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
    this._action = _action;
    this._method = _method;
    this._enctype = _enctype;
    this._onsubmit = _onsubmit;
    this._onreset = _onreset;
    this._accept = _accept;
    this._accept_charset = _accept_charset;
    this._target = _target;
}
    
/// <remarks/>
public virtual string Id {
    // These are virtual pass-through properties. WriteTo and Equals read the fields directly, so
    // an overriding getter does not change the output or the comparison.
    get {
        return this._id;
    }
    // No validation on set; null drops the attribute from the next write.
    set {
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
public virtual string Action {
    get {
        return this._action;
    }
    set {
        this._action = value;
    }
}
    
/// <remarks/>
public virtual string Method {
    get {
        return this._method;
    }
    set {
        this._method = value;
    }
}
    
/// <remarks/>
public virtual string Enctype {
    get {
        return this._enctype;
    }
    set {
        this._enctype = value;
    }
}
    
/// <remarks/>
public virtual string Onsubmit {
    get {
        return this._onsubmit;
    }
    set {
        this._onsubmit = value;
    }
}
    
/// <remarks/>
public virtual string Onreset {
    get {
        return this._onreset;
    }
    set {
        this._onreset = value;
    }
}
    
/// <remarks/>
public virtual string Accept {
    get {
        return this._accept;
    }
    set {
        this._accept = value;
    }
}

    /// <summary>
    /// Passes straight through to _accept_charset. The property name has neither hyphen nor
    /// underscore, while the XML name keeps the hyphen.
    /// </summary>
    public virtual string AcceptCharset {
    get {
        return this._accept_charset;
    }
    set {
        this._accept_charset = value;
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
    /// Builds a Form from its XML form. Unlike Area, every child left over is read as nested
    /// content.
    /// </summary>
    public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
    {
        // Always a plain Form, so XML written by a subclass reads back as a Form and subclass-only
        // state is lost.
        Form node = new Form();
        // Position of the first child not yet used. Whatever follows the optional children is
        // passed on to the content reader.
        int i = 0;

        // attributes
        node.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
        // The indexer matches qualified names and returns null for an absent attribute; that null
        // is what GetAttributeValue receives.
        node.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
        node.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
        node.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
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
        // Action, method and enctype are copied as text. An unusual method such as "fetch", or a
        // missing action, is not rejected.
        node.Action = MyUtils.GetAttributeValue(element.Attributes["action"]);
        node.Method = MyUtils.GetAttributeValue(element.Attributes["method"]);
        node.Enctype = MyUtils.GetAttributeValue(element.Attributes["enctype"]);
        node.Onsubmit = MyUtils.GetAttributeValue(element.Attributes["onsubmit"]);
        node.Onreset = MyUtils.GetAttributeValue(element.Attributes["onreset"]);
        node.Accept = MyUtils.GetAttributeValue(element.Attributes["accept"]);
        // The XML name is hyphenated while the property is not. Both this line and WriteTo must
        // keep the accept-charset spelling for the value to survive.
        node.AcceptCharset = MyUtils.GetAttributeValue(element.Attributes["accept-charset"]);
        node.Target = MyUtils.GetAttributeValue(element.Attributes["target"]);

        // xml nodes
        if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes")
        {
            // ChildNodes includes text and whitespace nodes, so a leading whitespace node makes
            // both optional checks fail. The children are then passed, from index 0, to the
            // content reader along with everything else.
            node.UnknownAttributes = (Zenletia.Aggiorno.XHtml.UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
            // Advancing here keeps this child out of the content read below.
            ++i;
        }
        // Must come right after unknownAttributes, or first when that is absent. Out of order, it
        // is read as ordinary content instead.
        if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs")
        {
            // A non-null result of another type makes this cast throw InvalidCastException, which
            // ends the read.
            node.Decs = (Zenletia.Aggiorno.XHtml.Decs)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
            // i now points at the first content child. For example, with both optional children
            // present, content starts at index 2; with only decs present, it starts at index 1.
            ++i;
        }
        // Reads every child from index i onward as nested elements. Because i has moved past the
        // optional nodes, they are not read twice.
        node.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, i);

        // The returned node carries attributes, optional children and nested content; none of the
        // values are checked.
        return node;
    }

    /// <summary>
    /// Output order mirrors ReadFrom: attributes, unknownAttributes, decs, then nested elements.
    /// Changing it breaks reading back.
    /// </summary>
    public override void WriteTo(System.Xml.XmlWriter w)
    {
        // The output namespace is fixed; ReadFrom does not check it on input.
        w.WriteStartElement("form", "urn:xhtml.ais");
        
        // attributes
        if (this._id != null)
        {
            // The string's ToString returns the same text, and the XmlWriter escapes characters
            // such as & and < in the value.
            w.WriteAttributeString("id", this._id.ToString());
        } 
        // The fixed order here, not the source order, decides attribute order on output, so a
        // read-and-write trip can reorder attributes.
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
        if (this._action != null)
        {
            // Written only when non-null, so a Form with no action set produces a form element
            // without that attribute.
            w.WriteAttributeString("action", this._action.ToString());
        } 
        if (this._method != null)
        {
            w.WriteAttributeString("method", this._method.ToString());
        } 
        if (this._enctype != null)
        {
            w.WriteAttributeString("enctype", this._enctype.ToString());
        } 
        if (this._onsubmit != null)
        {
            w.WriteAttributeString("onsubmit", this._onsubmit.ToString());
        } 
        if (this._onreset != null)
        {
            w.WriteAttributeString("onreset", this._onreset.ToString());
        } 
        if (this._accept != null)
        {
            w.WriteAttributeString("accept", this._accept.ToString());
        } 
        // Written under the hyphenated name to match the lookup in ReadFrom.
        if (this._accept_charset != null)
        {
            w.WriteAttributeString("accept-charset", this._accept_charset.ToString());
        } 
        if (this._target != null)
        {
            w.WriteAttributeString("target", this._target.ToString());
        } 
        
        // xml nodes
        if (base.UnknownAttributes != null)
        {
            // Child nodes must follow every attribute, since the writer throws
            // InvalidOperationException on an attribute written after element content.
            base.UnknownAttributes.WriteTo(w);
        }
        if (base.Decs != null)
        {
            // Placed right after unknownAttributes, which is the only position where ReadFrom
            // looks for it.
            base.Decs.WriteTo(w);
        }
        // The nested content goes last, so ReadFrom's index-based reading can treat everything
        // after the optional nodes as content.
        MyUtils.WriteAllTo(base._BaseHtmlElementCollection, w);

        // Closes the form after its nested content. With no children at all, the writer uses the
        // short form <form ... />.
        w.WriteEndElement();
    }

    /// <summary>
    /// Compares only the attribute fields. The nested elements, UnknownAttributes and Decs do not
    /// take part, so forms with different content can be equal.
    /// </summary>
    public override bool Equals(object obj)
    {
    	// The type check accepts subclasses of Form as well as Form itself.
    	return obj != null && typeof(Form).IsAssignableFrom(obj.GetType()) &&
            
    		MyUtils.CheckEqualObjects(this._id, ((Form)obj)._id) &&
    		MyUtils.CheckEqualObjects(this._class, ((Form)obj)._class) &&
    		MyUtils.CheckEqualObjects(this._style, ((Form)obj)._style) &&
    		MyUtils.CheckEqualObjects(this._title, ((Form)obj)._title) &&
    		MyUtils.CheckEqualObjects(this._lang, ((Form)obj)._lang) &&
    		MyUtils.CheckEqualObjects(this._dir, ((Form)obj)._dir) &&
    		MyUtils.CheckEqualObjects(this._onclick, ((Form)obj)._onclick) &&
    		MyUtils.CheckEqualObjects(this._ondblclick, ((Form)obj)._ondblclick) &&
    		MyUtils.CheckEqualObjects(this._onmousedown, ((Form)obj)._onmousedown) &&
    		MyUtils.CheckEqualObjects(this._onmouseup, ((Form)obj)._onmouseup) &&
    		MyUtils.CheckEqualObjects(this._onmouseover, ((Form)obj)._onmouseover) &&
    		MyUtils.CheckEqualObjects(this._onmousemove, ((Form)obj)._onmousemove) &&
    		MyUtils.CheckEqualObjects(this._onmouseout, ((Form)obj)._onmouseout) &&
    		MyUtils.CheckEqualObjects(this._onkeypress, ((Form)obj)._onkeypress) &&
    		MyUtils.CheckEqualObjects(this._onkeydown, ((Form)obj)._onkeydown) &&
    		MyUtils.CheckEqualObjects(this._onkeyup, ((Form)obj)._onkeyup) &&
    		MyUtils.CheckEqualObjects(this._action, ((Form)obj)._action) &&
    		MyUtils.CheckEqualObjects(this._method, ((Form)obj)._method) &&
    		MyUtils.CheckEqualObjects(this._enctype, ((Form)obj)._enctype) &&
    		MyUtils.CheckEqualObjects(this._onsubmit, ((Form)obj)._onsubmit) &&
    		MyUtils.CheckEqualObjects(this._onreset, ((Form)obj)._onreset) &&
    		MyUtils.CheckEqualObjects(this._accept, ((Form)obj)._accept) &&
    		MyUtils.CheckEqualObjects(this._accept_charset, ((Form)obj)._accept_charset) &&
    		MyUtils.CheckEqualObjects(this._target, ((Form)obj)._target);
    }

    /// <summary>
    /// Based on the base hash rather than the fields compared in Equals.
    /// </summary>
    public override int GetHashCode()
    {
    	return base.GetHashCode();
    }

}
}
