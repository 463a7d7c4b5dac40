// WARNING: DO NOT MANUALLY EDIT.
// Generated File.

namespace Zenletia.Aggiorno.XHtml {
  using System.Xml;

  /// <summary>
  /// Representing the  XHtml Element
  ///   generated from the Token.
  /// </summary>
  /// <remarks xml:space="preserve">
  /// <![CDATA[<!ELEMENT Dfn (#PCDATA) >
  /// ]]></remarks>
  public class Dfn : BaseInlineElement {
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

    public  Dfn() {
    }

    /// <summary>
    /// Stores each argument as given, so null leaves that attribute unset and WriteTo leaves it
    /// out.
    /// </summary>
    public Dfn(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup) {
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
    }

    // A member of an asource element.
    // Global Attribute
    // string: Id type attribute
    public virtual string Id {
      get { return _id; } set { _id = value; }
    }

    // A member of an asource element.
    // Global Attribute
    // string: Class type attribute
    public virtual string Class {
      get { return _class; } set { _class = value; }
    }

    // A member of an asource element.
    // Global Attribute
    // string: Style type attribute
    public virtual string Style {
      get { return _style; } set { _style = value; }
    }

    // A member of an asource element.
    // Global Attribute
    // string: Title type attribute
    public virtual string Title {
      get { return _title; } set { _title = value; }
    }

    // A member of an asource element.
    // Global Attribute
    // string: Lang type attribute
    public virtual string Lang {
      get { return _lang; } set { _lang = value; }
    }

    // A member of an asource element.
    // Global Attribute
    // string: Dir type attribute
    public virtual string Dir {
      get { return _dir; } set { _dir = value; }
    }

    // A member of an element.
    // Event Attribute
    // string: Onclick type attribute
    public virtual string Onclick {
      get { return _onclick; } set { _onclick = value; }
    }

    // A member of an element.
    // Event Attribute
    // string: Ondblclick type attribute
    public virtual string Ondblclick {
      get { return _ondblclick; } set { _ondblclick = value; }
    }

    // A member of an element.
    // Event Attribute
    // string: Onmousedown type attribute
    public virtual string Onmousedown {
      get { return _onmousedown; } set { _onmousedown = value; }
    }

    // A member of an element.
    // Event Attribute
    // string: Onmouseup type attribute
    public virtual string Onmouseup {
      get { return _onmouseup; } set { _onmouseup = value; }
    }

    // A member of an element.
    // Event Attribute
    // string: Onmouseover type attribute
    public virtual string Onmouseover {
      get { return _onmouseover; } set { _onmouseover = value; }
    }

    // A member of an element.
    // Event Attribute
    // string: Onmousemove type attribute
    public virtual string Onmousemove {
      get { return _onmousemove; } set { _onmousemove = value; }
    }

    // A member of an element.
    // Event Attribute
    // string: Onmouseout type attribute
    public virtual string Onmouseout {
      get { return _onmouseout; } set { _onmouseout = value; }
    }

    // A member of an element.
    // Event Attribute
    // string: Onkeypress type attribute
    public virtual string Onkeypress {
      get { return _onkeypress; } set { _onkeypress = value; }
    }

    // A member of an element.
    // Event Attribute
    // string: Onkeydown type attribute
    public virtual string Onkeydown {
      get { return _onkeydown; } set { _onkeydown = value; }
    }

    // A member of an element.
    // Event Attribute
    // string: Onkeyup type attribute
    public virtual string Onkeyup {
      get { return _onkeyup; } set { _onkeyup = value; }
    }

    /// <summary>
    /// Builds a Dfn from its XML syntax-tree form. Attributes are read by name, so their order in
    /// the source does not matter. Child nodes are read by position instead.
    /// </summary>
    public static AbstractSyntaxNode ReadFrom(XmlElement element) {
      Dfn myDfn = new Dfn();
      // Index of the next child node to read. It ends where the inline children begin.
      int i = 0;
      
      // The attribute collection indexer returns null when the attribute is absent, so
      // GetAttributeValue receives null for every attribute that is not present.
      myDfn.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
      
      myDfn.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
      
      myDfn.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
      
      myDfn.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
      
      myDfn.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
      
      myDfn.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
      
      myDfn.Onclick = MyUtils.GetAttributeValue(element.Attributes[
        "onclick"]);
      
      myDfn.Ondblclick = MyUtils.GetAttributeValue(element.Attributes[
        "ondblclick"]);
      
      myDfn.Onmousedown = MyUtils.GetAttributeValue(element.Attributes[
        "onmousedown"]);
      
      myDfn.Onmouseup = MyUtils.GetAttributeValue(element.Attributes[
        "onmouseup"]);
      
      myDfn.Onmouseover = MyUtils.GetAttributeValue(element.Attributes[
        "onmouseover"]);
      
      myDfn.Onmousemove = MyUtils.GetAttributeValue(element.Attributes[
        "onmousemove"]);
      
      myDfn.Onmouseout = MyUtils.GetAttributeValue(element.Attributes[
        "onmouseout"]);
      
      myDfn.Onkeypress = MyUtils.GetAttributeValue(element.Attributes[
        "onkeypress"]);
      
      myDfn.Onkeydown = MyUtils.GetAttributeValue(element.Attributes[
        "onkeydown"]);
      
      myDfn.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
      
      // Process first element as Single-Element - type: UnknownAttributes
      if ((i < element.ChildNodes.Count)
          && (element.ChildNodes[i].LocalName == "unknownAttributes")) {
        myDfn.UnknownAttributes = (UnknownAttributes)
            (MyUtils.ReadSingleFrom(element.ChildNodes[i]));
        i++;
      }
      
      // Process first element as Single-Element - type: Decs
      if ((i < element.ChildNodes.Count)
          && (element.ChildNodes[i].LocalName == "decs")) {
        myDfn.Decs = (Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[i]));
        i++;
      }
      
      // Process rest of elements as Inline-Elements
      myDfn.Children = MyUtils.ReadManyFromChilds<
          BaseHtmlElement>(element, i);
      
      return myDfn;
    }

    // Write the element in a XHtml format
    public override void WriteTo(XmlWriter w) {
      // Attributes must be written straight after the start element and before any child element,
      // or XmlWriter rejects them. That fixes the order of the steps below.
      w.WriteStartElement("dfn", "urn:xhtml.ais");
      
      // Writting attribute: Id of type: string
      if (_id != null) {
        // A null field writes no attribute, so an attribute absent on reading stays absent when
        // written back.
        w.WriteAttributeString("id", _id.ToString());
      }
      
      // Writting attribute: Class of type: string
      if (_class != null) {
        w.WriteAttributeString("class", _class.ToString());
      }
      
      // Writting attribute: Style of type: string
      if (_style != null) {
        w.WriteAttributeString("style", _style.ToString());
      }
      
      // Writting attribute: Title of type: string
      if (_title != null) {
        w.WriteAttributeString("title", _title.ToString());
      }
      
      // Writting attribute: Lang of type: string
      if (_lang != null) {
        w.WriteAttributeString("lang", _lang.ToString());
      }
      
      // Writting attribute: Dir of type: string
      if (_dir != null) {
        w.WriteAttributeString("dir", _dir.ToString());
      }
      
      // Writting attribute: Onclick of type: string
      if (_onclick != null) {
        w.WriteAttributeString("onclick", _onclick.ToString());
      }
      
      // Writting attribute: Ondblclick of type: string
      if (_ondblclick != null) {
        w.WriteAttributeString("ondblclick", _ondblclick.ToString());
      }
      
      // Writting attribute: Onmousedown of type: string
      if (_onmousedown != null) {
        w.WriteAttributeString("onmousedown", _onmousedown.ToString());
      }
      
      // Writting attribute: Onmouseup of type: string
      if (_onmouseup != null) {
        w.WriteAttributeString("onmouseup", _onmouseup.ToString());
      }
      
      // Writting attribute: Onmouseover of type: string
      if (_onmouseover != null) {
        w.WriteAttributeString("onmouseover", _onmouseover.ToString());
      }
      
      // Writting attribute: Onmousemove of type: string
      if (_onmousemove != null) {
        w.WriteAttributeString("onmousemove", _onmousemove.ToString());
      }
      
      // Writting attribute: Onmouseout of type: string
      if (_onmouseout != null) {
        w.WriteAttributeString("onmouseout", _onmouseout.ToString());
      }
      
      // Writting attribute: Onkeypress of type: string
      if (_onkeypress != null) {
        w.WriteAttributeString("onkeypress", _onkeypress.ToString());
      }
      
      // Writting attribute: Onkeydown of type: string
      if (_onkeydown != null) {
        w.WriteAttributeString("onkeydown", _onkeydown.ToString());
      }
      
      // Writting attribute: Onkeyup of type: string
      if (_onkeyup != null) {
        w.WriteAttributeString("onkeyup", _onkeyup.ToString());
      }
      
      // Written in the same order ReadFrom expects: unknownAttributes, then decs, then children.
      // This lets the output be read back into the same slots.
      if (this.UnknownAttributes != null) {
        this.UnknownAttributes.WriteTo(w);
      }
      
      if (this.Decs != null) {
        this.Decs.WriteTo(w);
      }
      
      // Writting block element: _BaseHtmlElementCollection
      // Element: BaseHtmlElement  WriteAnything
      MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
      
      w.WriteEndElement();
    }

    public override bool Equals(object obj) {
      // Compares only the sixteen attributes declared here, via CheckEqualObjects.
      // UnknownAttributes, Decs and children take no part. IsAssignableFrom lets an instance of
      // any subclass of Dfn match.
      return (obj != null) && (typeof(Dfn).IsAssignableFrom(obj.GetType())) && (MyUtils.CheckEqualObjects(_id, ((Dfn)(obj))._id))
          && (MyUtils.CheckEqualObjects(_class, ((Dfn)(obj))._class)) && (MyUtils.CheckEqualObjects(
          _style, ((Dfn)(obj))._style)) && (MyUtils.CheckEqualObjects(
          _title, ((Dfn)(obj))._title)) && (MyUtils.CheckEqualObjects(_lang, ((Dfn)(obj))._lang)) && (MyUtils.CheckEqualObjects(
          _dir, ((Dfn)(obj))._dir)) && (MyUtils.CheckEqualObjects(_onclick, ((Dfn)(obj))._onclick))
          && (MyUtils.CheckEqualObjects(_ondblclick, ((Dfn)(
          obj))._ondblclick)) && (MyUtils.CheckEqualObjects(_onmousedown, ((Dfn)(
          obj))._onmousedown)) && (MyUtils.CheckEqualObjects(_onmouseup, ((Dfn)(
          obj))._onmouseup)) && (MyUtils.CheckEqualObjects(
          _onmouseover, ((Dfn)(obj))._onmouseover)) && (MyUtils.CheckEqualObjects(
          _onmousemove, ((Dfn)(obj))._onmousemove)) && (MyUtils.CheckEqualObjects(
          _onmouseout, ((Dfn)(obj))._onmouseout)) && (MyUtils.CheckEqualObjects(
          _onkeypress, ((Dfn)(obj))._onkeypress)) && (MyUtils.CheckEqualObjects(
          _onkeydown, ((Dfn)(obj))._onkeydown)) && (MyUtils.CheckEqualObjects(
          _onkeyup, ((Dfn)(obj))._onkeyup));
    }

    public override int GetHashCode() {
      return base.GetHashCode();
    }
  }
}
