/*
 * Maps three markup elements, button, isindex and table, between XmlElement input, in-memory node
 * objects and XmlWriter output in the urn:xhtml.ais namespace. Each class keeps every attribute as
 * a raw string, and null means the attribute is absent. ReadFrom fills these strings through
 * MyUtils.GetAttributeValue, and WriteTo emits only the non-null ones, in a fixed order. Button
 * and Table also read and write an optional unknownAttributes child, an optional decs child and a
 * list of BaseHtmlElement children, and WriteTo emits them in the same sequence that ReadFrom
 * looks for them. Isindex carries attributes only. Equals compares field by field through MyUtils
 * helpers and also accepts instances of derived types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.XHtml
{
	#region Button

  /// <summary>
  /// Node for a button element. Besides its own 24 string attributes it uses UnknownAttributes,
  /// Decs and _BaseHtmlElementCollection, which it does not declare and so takes from
  /// ButtonContent.
  /// </summary>
  public class Button : ButtonContent
  {
    /// <summary>
    /// Each of the following fields holds one attribute's text exactly as it was read or set. Null
    /// makes WriteTo leave the attribute out, while an empty string is still written.
    /// </summary>
    protected string _id;

    protected string _class;

    protected string _style;

    protected string _title;

    protected string _lang;

    protected string _dir;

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
    /// Kept as text, so a non-numeric value is stored and written back unchanged.
    /// </summary>
    protected string _tabindex;

    protected string _onfocus;

    protected string _onblur;

    protected string _name;

    protected string _value;

    protected string _type;

    /// <summary>
    /// Any non-null text, not only one particular keyword, makes WriteTo emit this attribute.
    /// </summary>
    protected string _disabled;

      
    #region Constructors

    /// <summary>
    /// Leaves every attribute null, so WriteTo on a fresh instance emits no attributes. ReadFrom
    /// starts from this constructor and then sets each attribute through the properties.
    /// </summary>
    public Button(){}

    /// <summary>
    /// Assigns each argument to the field of the same name, by position. With 24 parameters of one
    /// type, swapping two arguments still compiles and quietly moves values between attributes. No
    /// children are set here.
    /// </summary>
    public Button(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _accesskey, string _tabindex, string _onfocus, string _onblur, string _name, string _value, string _type, string _disabled)
    { 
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
      this._name = _name; 
      this._value = _value; 
      this._type = _type; 
      this._disabled = _disabled; 
      
    }

    
    #endregion
    
    #region Class Properties
    /// <summary>
    /// Like the other properties, this passes straight through to its field with no validation.
    /// ReadFrom goes through these virtual setters, but WriteTo and Equals read the fields
    /// directly, so an override in a subclass does not change what is written or compared.
    /// </summary>
    public virtual string Id { get { return _id; } set { _id = value;} }

    public virtual string Class { get { return _class; } set { _class = value;} }

    public virtual string Style { get { return _style; } set { _style = value;} }

    public virtual string Title { get { return _title; } set { _title = value;} }

    public virtual string Lang { get { return _lang; } set { _lang = value;} }

    public virtual string Dir { get { return _dir; } set { _dir = value;} }

    public virtual string Onclick { get { return _onclick; } set { _onclick = value;} }

    public virtual string Ondblclick { get { return _ondblclick; } set { _ondblclick = value;} }

    public virtual string Onmousedown { get { return _onmousedown; } set { _onmousedown = value;} }

    public virtual string Onmouseup { get { return _onmouseup; } set { _onmouseup = value;} }

    public virtual string Onmouseover { get { return _onmouseover; } set { _onmouseover = value;} }

    public virtual string Onmousemove { get { return _onmousemove; } set { _onmousemove = value;} }

    public virtual string Onmouseout { get { return _onmouseout; } set { _onmouseout = value;} }

    public virtual string Onkeypress { get { return _onkeypress; } set { _onkeypress = value;} }

    public virtual string Onkeydown { get { return _onkeydown; } set { _onkeydown = value;} }

    public virtual string Onkeyup { get { return _onkeyup; } set { _onkeyup = value;} }

    public virtual string Accesskey { get { return _accesskey; } set { _accesskey = value;} }

    public virtual string Tabindex { get { return _tabindex; } set { _tabindex = value;} }

    public virtual string Onfocus { get { return _onfocus; } set { _onfocus = value;} }

    public virtual string Onblur { get { return _onblur; } set { _onblur = value;} }

    public virtual string Name { get { return _name; } set { _name = value;} }

    public virtual string Value { get { return _value; } set { _value = value;} }

    public virtual string Type { get { return _type; } set { _type = value;} }

    public virtual string Disabled { get { return _disabled; } set { _disabled = value;} }

    #endregion    

    /// <summary>
    /// Builds a Button from an element in three steps: attributes first, then up to two special
    /// leading children, then the remaining children as content. cIndex is the position of the next
    /// child not yet consumed.
    /// </summary>
    public static AbstractSyntaxNode ReadFrom(XmlElement element) {
      Button o = new Button();
      int cIndex = 0;
      
      // If the element has no attribute of that name, the indexer returns null, and that null is
      // what GetAttributeValue receives. Names are matched exactly, so case matters.
      o.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
      o.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
      o.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
      o.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
      o.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
      o.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
      o.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
      o.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
      o.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
      o.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
      o.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
      o.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
      o.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
      o.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
      o.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
      o.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
      o.Accesskey = MyUtils.GetAttributeValue(element.Attributes["accesskey"]);
      o.Tabindex = MyUtils.GetAttributeValue(element.Attributes["tabindex"]);
      o.Onfocus = MyUtils.GetAttributeValue(element.Attributes["onfocus"]);
      o.Onblur = MyUtils.GetAttributeValue(element.Attributes["onblur"]);
      o.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
      o.Value = MyUtils.GetAttributeValue(element.Attributes["value"]);
      o.Type = MyUtils.GetAttributeValue(element.Attributes["type"]);
      o.Disabled = MyUtils.GetAttributeValue(element.Attributes["disabled"]);
      
      // Only the child at position 0 can be taken as unknownAttributes, and the match is on
      // LocalName, so prefix and namespace are ignored. ChildNodes counts every node, including
      // whitespace text and comments, so a leading whitespace node moves it out of position and
      // this test fails.
      if (cIndex < element.ChildNodes.Count && element.ChildNodes[cIndex].LocalName == "unknownAttributes")
      {
        // The cast expects ReadSingleFrom to return an UnknownAttributes for this child; any other
        // type throws InvalidCastException.
        o.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[cIndex]);
        cIndex++;
      }
      
      // decs is recognised only right after unknownAttributes, or first when unknownAttributes is
      // absent. Example: children [unknownAttributes, decs, a, b] move cIndex from 0 to 1 to 2, so
      // the content read starts at a. Children [decs, unknownAttributes] take decs at 0 and leave
      // unknownAttributes at position 1 for the content read.
      if (cIndex < element.ChildNodes.Count && element.ChildNodes[cIndex].LocalName == "decs")
      {
        o.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[cIndex]);
        cIndex++;
      }
      
        // Every child from cIndex onward goes to ReadManyFromChilds as content. This step has to
        // come last because its starting index depends on how many leading children were consumed
        // above.
        o.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, cIndex);
      return o;
    }

    /// <summary>
    /// Writes the start tag in urn:xhtml.ais, then the attributes, then UnknownAttributes, Decs and
    /// the content children, then the end tag. XmlWriter accepts attributes only before any child
    /// content, so the attribute block must stay ahead of the three child writes.
    /// </summary>
    public override void WriteTo(XmlWriter w) {
      w.WriteStartElement("button", "urn:xhtml.ais");
    
      // Null fields are skipped, and ToString on a string returns that same string.
      // WriteAttributeString escapes the value, so quotes, ampersands or angle brackets in the
      // text come out as entities.
      if (_id != null)
      {
        w.WriteAttributeString("id", _id.ToString());
      }
      
      if (_class != null)
      {
        w.WriteAttributeString("class", _class.ToString());
      }
      
      if (_style != null)
      {
        w.WriteAttributeString("style", _style.ToString());
      }
      
      if (_title != null)
      {
        w.WriteAttributeString("title", _title.ToString());
      }
      
      if (_lang != null)
      {
        w.WriteAttributeString("lang", _lang.ToString());
      }
      
      if (_dir != null)
      {
        w.WriteAttributeString("dir", _dir.ToString());
      }
      
      if (_onclick != null)
      {
        w.WriteAttributeString("onclick", _onclick.ToString());
      }
      
      if (_ondblclick != null)
      {
        w.WriteAttributeString("ondblclick", _ondblclick.ToString());
      }
      
      if (_onmousedown != null)
      {
        w.WriteAttributeString("onmousedown", _onmousedown.ToString());
      }
      
      if (_onmouseup != null)
      {
        w.WriteAttributeString("onmouseup", _onmouseup.ToString());
      }
      
      if (_onmouseover != null)
      {
        w.WriteAttributeString("onmouseover", _onmouseover.ToString());
      }
      
      if (_onmousemove != null)
      {
        w.WriteAttributeString("onmousemove", _onmousemove.ToString());
      }
      
      if (_onmouseout != null)
      {
        w.WriteAttributeString("onmouseout", _onmouseout.ToString());
      }
      
      if (_onkeypress != null)
      {
        w.WriteAttributeString("onkeypress", _onkeypress.ToString());
      }
      
      if (_onkeydown != null)
      {
        w.WriteAttributeString("onkeydown", _onkeydown.ToString());
      }
      
      if (_onkeyup != null)
      {
        w.WriteAttributeString("onkeyup", _onkeyup.ToString());
      }
      
      if (_accesskey != null)
      {
        w.WriteAttributeString("accesskey", _accesskey.ToString());
      }
      
      if (_tabindex != null)
      {
        w.WriteAttributeString("tabindex", _tabindex.ToString());
      }
      
      if (_onfocus != null)
      {
        w.WriteAttributeString("onfocus", _onfocus.ToString());
      }
      
      if (_onblur != null)
      {
        w.WriteAttributeString("onblur", _onblur.ToString());
      }
      
      if (_name != null)
      {
        w.WriteAttributeString("name", _name.ToString());
      }
      
      if (_value != null)
      {
        w.WriteAttributeString("value", _value.ToString());
      }
      
      if (_type != null)
      {
        w.WriteAttributeString("type", _type.ToString());
      }
      
      if (_disabled != null)
      {
        w.WriteAttributeString("disabled", _disabled.ToString());
      }
      
      
      // Written after all attributes and before Decs and the content, which is the order ReadFrom
      // checks for.
      if (UnknownAttributes != null)
      {
        UnknownAttributes.WriteTo(w);
      }
      
      if (Decs != null)
      {
        Decs.WriteTo(w);
      }
      
      // Passes the inherited content list to MyUtils.WriteAllTo. The end tag comes after it, so
      // every child is written inside this element.
      MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
      w.WriteEndElement();
    }

    #region Equals
    /// <summary>
    /// True only when obj is a Button, or a type derived from it, and all 24 attribute fields match
    /// pairwise through MyUtils.CheckEqualObjects. The &amp;&amp; chain stops at the first
    /// mismatch. UnknownAttributes, Decs and the content children are not compared, so two buttons
    /// that differ only in content are equal.
    /// </summary>
    public override bool Equals(object obj)
    {
     return obj != null && typeof(Button).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_id, ((Button)obj)._id) && MyUtils.CheckEqualObjects(_class, ((Button)obj)._class) && MyUtils.CheckEqualObjects(_style, ((Button)obj)._style) && MyUtils.CheckEqualObjects(_title, ((Button)obj)._title) && MyUtils.CheckEqualObjects(_lang, ((Button)obj)._lang) && MyUtils.CheckEqualObjects(_dir, ((Button)obj)._dir) && MyUtils.CheckEqualObjects(_onclick, ((Button)obj)._onclick) && MyUtils.CheckEqualObjects(_ondblclick, ((Button)obj)._ondblclick) && MyUtils.CheckEqualObjects(_onmousedown, ((Button)obj)._onmousedown) && MyUtils.CheckEqualObjects(_onmouseup, ((Button)obj)._onmouseup) && MyUtils.CheckEqualObjects(_onmouseover, ((Button)obj)._onmouseover) && MyUtils.CheckEqualObjects(_onmousemove, ((Button)obj)._onmousemove) && MyUtils.CheckEqualObjects(_onmouseout, ((Button)obj)._onmouseout) && MyUtils.CheckEqualObjects(_onkeypress, ((Button)obj)._onkeypress) && MyUtils.CheckEqualObjects(_onkeydown, ((Button)obj)._onkeydown) && MyUtils.CheckEqualObjects(_onkeyup, ((Button)obj)._onkeyup) && MyUtils.CheckEqualObjects(_accesskey, ((Button)obj)._accesskey) && MyUtils.CheckEqualObjects(_tabindex, ((Button)obj)._tabindex) && MyUtils.CheckEqualObjects(_onfocus, ((Button)obj)._onfocus) && MyUtils.CheckEqualObjects(_onblur, ((Button)obj)._onblur) && MyUtils.CheckEqualObjects(_name, ((Button)obj)._name) && MyUtils.CheckEqualObjects(_value, ((Button)obj)._value) && MyUtils.CheckEqualObjects(_type, ((Button)obj)._type) && MyUtils.CheckEqualObjects(_disabled, ((Button)obj)._disabled);
    }

    public override int GetHashCode() {
      return base.GetHashCode();
    }
    #endregion
  }
	#endregion

  #region Isindex

  /// <summary>
  /// Node for an isindex element with seven string attributes. Unlike Button and Table, it reads
  /// and writes no unknownAttributes, decs or content children.
  /// </summary>
  public class Isindex : AbstractSyntaxNode
  {
    protected string _id;

    protected string _class;

    protected string _style;

    protected string _title;

    protected string _lang;

    protected string _dir;

    protected string _prompt;

      
    #region Constructors

    public Isindex(){}

    /// <summary>
    /// Assigns the seven strings by position. Any argument may be null, and WriteTo then leaves
    /// that attribute out.
    /// </summary>
    public Isindex(string _id, string _class, string _style, string _title, string _lang, string _dir, string _prompt)
    { 
      this._id = _id; 
      this._class = _class; 
      this._style = _style; 
      this._title = _title; 
      this._lang = _lang; 
      this._dir = _dir; 
      this._prompt = _prompt; 
      
    }

    
    #endregion
    
    #region Class Properties
    public virtual string Id { get { return _id; } set { _id = value;} }

    public virtual string Class { get { return _class; } set { _class = value;} }

    public virtual string Style { get { return _style; } set { _style = value;} }

    public virtual string Title { get { return _title; } set { _title = value;} }

    public virtual string Lang { get { return _lang; } set { _lang = value;} }

    public virtual string Dir { get { return _dir; } set { _dir = value;} }

    public virtual string Prompt { get { return _prompt; } set { _prompt = value;} }

    #endregion    

    /// <summary>
    /// Reads only the seven attributes. Any child nodes of the element are not read, so they do not
    /// appear if this node is written back.
    /// </summary>
    public static AbstractSyntaxNode ReadFrom(XmlElement element) {
      Isindex o = new Isindex();
      
      o.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
      o.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
      o.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
      o.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
      o.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
      o.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
      o.Prompt = MyUtils.GetAttributeValue(element.Attributes["prompt"]);
      return o;
    }

    /// <summary>
    /// Emits the element with attributes only. Because no content is written before
    /// WriteEndElement, the writer closes it as an empty element.
    /// </summary>
    public override void WriteTo(XmlWriter w) {
      w.WriteStartElement("isindex", "urn:xhtml.ais");
    
      if (_id != null)
      {
        w.WriteAttributeString("id", _id.ToString());
      }
      
      if (_class != null)
      {
        w.WriteAttributeString("class", _class.ToString());
      }
      
      if (_style != null)
      {
        w.WriteAttributeString("style", _style.ToString());
      }
      
      if (_title != null)
      {
        w.WriteAttributeString("title", _title.ToString());
      }
      
      if (_lang != null)
      {
        w.WriteAttributeString("lang", _lang.ToString());
      }
      
      if (_dir != null)
      {
        w.WriteAttributeString("dir", _dir.ToString());
      }
      
      if (_prompt != null)
      {
        w.WriteAttributeString("prompt", _prompt.ToString());
      }
      w.WriteEndElement();
    }

    #region Equals
    /// <summary>
    /// Accepts Isindex or derived instances and compares the seven attribute fields in order
    /// through CheckEqualObjects, stopping at the first difference.
    /// </summary>
    public override bool Equals(object obj)
    {
     return obj != null && typeof(Isindex).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_id, ((Isindex)obj)._id) && MyUtils.CheckEqualObjects(_class, ((Isindex)obj)._class) && MyUtils.CheckEqualObjects(_style, ((Isindex)obj)._style) && MyUtils.CheckEqualObjects(_title, ((Isindex)obj)._title) && MyUtils.CheckEqualObjects(_lang, ((Isindex)obj)._lang) && MyUtils.CheckEqualObjects(_dir, ((Isindex)obj)._dir) && MyUtils.CheckEqualObjects(_prompt, ((Isindex)obj)._prompt);
    }

    public override int GetHashCode() {
      return base.GetHashCode();
    }
    #endregion
  }
  #endregion

  #region Table

  /// <summary>
  /// Node for a table element. It derives from BaseHtmlElement, so a Table can itself be placed in
  /// another element's content list, and it declares its own _BaseHtmlElementCollection for its
  /// children.
  /// </summary>
  public class Table : BaseHtmlElement
  {
    /// <summary>
    /// As in Button, each attribute field holds raw text, and null means WriteTo omits the
    /// attribute.
    /// </summary>
    protected string _id;

    protected string _class;

    protected string _style;

    protected string _title;

    protected string _lang;

    protected string _dir;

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

    protected string _summary;

    /// <summary>
    /// Presentation values are kept as text as well, so a width such as 50% or a border of 0 is
    /// neither parsed nor range-checked.
    /// </summary>
    protected string _width;

    protected string _border;

    protected string _frame;

    protected string _rules;

    protected string _cellspacing;

    protected string _cellpadding;

    protected string _align;

    protected string _bgcolor;

    /// <summary>
    /// Holds the table's content children in document order. The default constructor makes this
    /// list empty, the full constructor copies into a new list, and the property setter replaces it
    /// by reference.
    /// </summary>
    protected List<BaseHtmlElement> _BaseHtmlElementCollection;

      
    #region Constructors

    /// <summary>
    /// Starts with an empty child list, so the list is not null even when no children are ever
    /// added.
    /// </summary>
    public Table()
    {
			      _BaseHtmlElementCollection = new System.Collections.Generic.List<BaseHtmlElement>(); 
    }

    /// <summary>
    /// Takes 25 attribute strings by position plus the children. The children argument must not be
    /// null, because the List constructor enumerates it and throws ArgumentNullException on null.
    /// </summary>
    public Table(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _summary, string _width, string _border, string _frame, string _rules, string _cellspacing, string _cellpadding, string _align, string _bgcolor, IList<BaseHtmlElement> _BaseHtmlElementCollection)
    { 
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
      this._summary = _summary; 
      this._width = _width; 
      this._border = _border; 
      this._frame = _frame; 
      this._rules = _rules; 
      this._cellspacing = _cellspacing; 
      this._cellpadding = _cellpadding; 
      this._align = _align; 
      this._bgcolor = _bgcolor; 
      // Copies the caller's list, so adding or removing items in that list afterwards does not
      // change this table. The elements themselves are shared, not cloned.
      this._BaseHtmlElementCollection = new System.Collections.Generic.List<BaseHtmlElement>(_BaseHtmlElementCollection);
      
    }

    
    #endregion
    
    #region Class Properties
    public virtual string Id { get { return _id; } set { _id = value;} }

    public virtual string Class { get { return _class; } set { _class = value;} }

    public virtual string Style { get { return _style; } set { _style = value;} }

    public virtual string Title { get { return _title; } set { _title = value;} }

    public virtual string Lang { get { return _lang; } set { _lang = value;} }

    public virtual string Dir { get { return _dir; } set { _dir = value;} }

    public virtual string Onclick { get { return _onclick; } set { _onclick = value;} }

    public virtual string Ondblclick { get { return _ondblclick; } set { _ondblclick = value;} }

    public virtual string Onmousedown { get { return _onmousedown; } set { _onmousedown = value;} }

    public virtual string Onmouseup { get { return _onmouseup; } set { _onmouseup = value;} }

    public virtual string Onmouseover { get { return _onmouseover; } set { _onmouseover = value;} }

    public virtual string Onmousemove { get { return _onmousemove; } set { _onmousemove = value;} }

    public virtual string Onmouseout { get { return _onmouseout; } set { _onmouseout = value;} }

    public virtual string Onkeypress { get { return _onkeypress; } set { _onkeypress = value;} }

    public virtual string Onkeydown { get { return _onkeydown; } set { _onkeydown = value;} }

    public virtual string Onkeyup { get { return _onkeyup; } set { _onkeyup = value;} }

    public virtual string Summary { get { return _summary; } set { _summary = value;} }

    public virtual string Width { get { return _width; } set { _width = value;} }

    public virtual string Border { get { return _border; } set { _border = value;} }

    public virtual string Frame { get { return _frame; } set { _frame = value;} }

    public virtual string Rules { get { return _rules; } set { _rules = value;} }

    public virtual string Cellspacing { get { return _cellspacing; } set { _cellspacing = value;} }

    public virtual string Cellpadding { get { return _cellpadding; } set { _cellpadding = value;} }

    public virtual string Align { get { return _align; } set { _align = value;} }

    public virtual string Bgcolor { get { return _bgcolor; } set { _bgcolor = value;} }

    /// <summary>
    /// The getter returns the live list, so callers can edit the children in place. The setter
    /// casts to List&lt;BaseHtmlElement&gt; and keeps that reference: any other IList
    /// implementation throws InvalidCastException, and null is stored as it is.
    /// </summary>
    public virtual IList<BaseHtmlElement> BaseHtmlElement { get { return _BaseHtmlElementCollection; } set { _BaseHtmlElementCollection = (List<BaseHtmlElement>)value;} }
    #endregion    

    /// <summary>
    /// Follows the same sequence as Button.ReadFrom: 25 attributes, then the optional
    /// unknownAttributes and decs children by position, then every remaining child as content.
    /// </summary>
    public static AbstractSyntaxNode ReadFrom(XmlElement element) {
      Table o = new Table();
      int cIndex = 0;
      
      o.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
      o.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
      o.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
      o.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
      o.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
      o.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
      o.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
      o.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
      o.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
      o.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
      o.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
      o.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
      o.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
      o.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
      o.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
      o.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
      o.Summary = MyUtils.GetAttributeValue(element.Attributes["summary"]);
      o.Width = MyUtils.GetAttributeValue(element.Attributes["width"]);
      o.Border = MyUtils.GetAttributeValue(element.Attributes["border"]);
      o.Frame = MyUtils.GetAttributeValue(element.Attributes["frame"]);
      o.Rules = MyUtils.GetAttributeValue(element.Attributes["rules"]);
      o.Cellspacing = MyUtils.GetAttributeValue(element.Attributes["cellspacing"]);
      o.Cellpadding = MyUtils.GetAttributeValue(element.Attributes["cellpadding"]);
      o.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
      o.Bgcolor = MyUtils.GetAttributeValue(element.Attributes["bgcolor"]);
      
      // Matched by LocalName at position 0 only. A table whose first child is an ordinary element
      // skips both checks and goes straight to the content read with cIndex 0.
      if (cIndex < element.ChildNodes.Count && element.ChildNodes[cIndex].LocalName == "unknownAttributes")
      {
        o.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[cIndex]);
        cIndex++;
      }
      
      if (cIndex < element.ChildNodes.Count && element.ChildNodes[cIndex].LocalName == "decs")
      {
        o.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[cIndex]);
        cIndex++;
      }
      
        // This assignment goes through the BaseHtmlElement setter, so the value ReadManyFromChilds
        // returns must be a List<BaseHtmlElement>, or null, for the cast to succeed. Example: with
        // children [decs, x, y], cIndex ends at 1 and both x and y go to the content read.
        o.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, cIndex);
      return o;
    }

    /// <summary>
    /// Writes the table start tag in urn:xhtml.ais, its non-null attributes in declaration order,
    /// then UnknownAttributes, Decs and the child list, and then closes the element.
    /// </summary>
    public override void WriteTo(XmlWriter w) {
      w.WriteStartElement("table", "urn:xhtml.ais");
    
      if (_id != null)
      {
        w.WriteAttributeString("id", _id.ToString());
      }
      
      if (_class != null)
      {
        w.WriteAttributeString("class", _class.ToString());
      }
      
      if (_style != null)
      {
        w.WriteAttributeString("style", _style.ToString());
      }
      
      if (_title != null)
      {
        w.WriteAttributeString("title", _title.ToString());
      }
      
      if (_lang != null)
      {
        w.WriteAttributeString("lang", _lang.ToString());
      }
      
      if (_dir != null)
      {
        w.WriteAttributeString("dir", _dir.ToString());
      }
      
      if (_onclick != null)
      {
        w.WriteAttributeString("onclick", _onclick.ToString());
      }
      
      if (_ondblclick != null)
      {
        w.WriteAttributeString("ondblclick", _ondblclick.ToString());
      }
      
      if (_onmousedown != null)
      {
        w.WriteAttributeString("onmousedown", _onmousedown.ToString());
      }
      
      if (_onmouseup != null)
      {
        w.WriteAttributeString("onmouseup", _onmouseup.ToString());
      }
      
      if (_onmouseover != null)
      {
        w.WriteAttributeString("onmouseover", _onmouseover.ToString());
      }
      
      if (_onmousemove != null)
      {
        w.WriteAttributeString("onmousemove", _onmousemove.ToString());
      }
      
      if (_onmouseout != null)
      {
        w.WriteAttributeString("onmouseout", _onmouseout.ToString());
      }
      
      if (_onkeypress != null)
      {
        w.WriteAttributeString("onkeypress", _onkeypress.ToString());
      }
      
      if (_onkeydown != null)
      {
        w.WriteAttributeString("onkeydown", _onkeydown.ToString());
      }
      
      if (_onkeyup != null)
      {
        w.WriteAttributeString("onkeyup", _onkeyup.ToString());
      }
      
      // The table-specific attributes follow the shared ones. Their order here only sets the
      // attribute order in the output; ReadFrom looks attributes up by name.
      if (_summary != null)
      {
        w.WriteAttributeString("summary", _summary.ToString());
      }
      
      if (_width != null)
      {
        w.WriteAttributeString("width", _width.ToString());
      }
      
      if (_border != null)
      {
        w.WriteAttributeString("border", _border.ToString());
      }
      
      if (_frame != null)
      {
        w.WriteAttributeString("frame", _frame.ToString());
      }
      
      if (_rules != null)
      {
        w.WriteAttributeString("rules", _rules.ToString());
      }
      
      if (_cellspacing != null)
      {
        w.WriteAttributeString("cellspacing", _cellspacing.ToString());
      }
      
      if (_cellpadding != null)
      {
        w.WriteAttributeString("cellpadding", _cellpadding.ToString());
      }
      
      if (_align != null)
      {
        w.WriteAttributeString("align", _align.ToString());
      }
      
      if (_bgcolor != null)
      {
        w.WriteAttributeString("bgcolor", _bgcolor.ToString());
      }
      
      if (UnknownAttributes != null)
      {
        UnknownAttributes.WriteTo(w);
      }
      
      if (Decs != null)
      {
        Decs.WriteTo(w);
      }
      
      // Uses this class's own child list. As in Button, every attribute has already been written
      // before any child output starts.
      MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
      w.WriteEndElement();
    }

    #region Equals
    /// <summary>
    /// Compares the 25 attribute fields and then the child lists through MyUtils.ElementsEquals, so
    /// unlike Button.Equals, two tables with different content are unequal. UnknownAttributes and
    /// Decs are still not compared.
    /// </summary>
    public override bool Equals(object obj)
    {
     return obj != null && typeof(Table).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_id, ((Table)obj)._id) && MyUtils.CheckEqualObjects(_class, ((Table)obj)._class) && MyUtils.CheckEqualObjects(_style, ((Table)obj)._style) && MyUtils.CheckEqualObjects(_title, ((Table)obj)._title) && MyUtils.CheckEqualObjects(_lang, ((Table)obj)._lang) && MyUtils.CheckEqualObjects(_dir, ((Table)obj)._dir) && MyUtils.CheckEqualObjects(_onclick, ((Table)obj)._onclick) && MyUtils.CheckEqualObjects(_ondblclick, ((Table)obj)._ondblclick) && MyUtils.CheckEqualObjects(_onmousedown, ((Table)obj)._onmousedown) && MyUtils.CheckEqualObjects(_onmouseup, ((Table)obj)._onmouseup) && MyUtils.CheckEqualObjects(_onmouseover, ((Table)obj)._onmouseover) && MyUtils.CheckEqualObjects(_onmousemove, ((Table)obj)._onmousemove) && MyUtils.CheckEqualObjects(_onmouseout, ((Table)obj)._onmouseout) && MyUtils.CheckEqualObjects(_onkeypress, ((Table)obj)._onkeypress) && MyUtils.CheckEqualObjects(_onkeydown, ((Table)obj)._onkeydown) && MyUtils.CheckEqualObjects(_onkeyup, ((Table)obj)._onkeyup) && MyUtils.CheckEqualObjects(_summary, ((Table)obj)._summary) && MyUtils.CheckEqualObjects(_width, ((Table)obj)._width) && MyUtils.CheckEqualObjects(_border, ((Table)obj)._border) && MyUtils.CheckEqualObjects(_frame, ((Table)obj)._frame) && MyUtils.CheckEqualObjects(_rules, ((Table)obj)._rules) && MyUtils.CheckEqualObjects(_cellspacing, ((Table)obj)._cellspacing) && MyUtils.CheckEqualObjects(_cellpadding, ((Table)obj)._cellpadding) && MyUtils.CheckEqualObjects(_align, ((Table)obj)._align) && MyUtils.CheckEqualObjects(_bgcolor, ((Table)obj)._bgcolor) && MyUtils.ElementsEquals<BaseHtmlElement>(_BaseHtmlElementCollection, ((Table)obj)._BaseHtmlElementCollection);
    }

    public override int GetHashCode() {
      return base.GetHashCode();
    }
    #endregion
  }
  #endregion


}
