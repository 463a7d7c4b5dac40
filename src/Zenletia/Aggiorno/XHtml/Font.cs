// WARNING: DO NOT MANUALLY EDIT.
// Generated File.

namespace Zenletia.Aggiorno.XHtml {
  using System.Xml;

  /// <summary>
  /// Representing the  XHtml Element
  ///   generated from the Token.
  /// </summary>
  /// <remarks xml:space="preserve">
  /// <![CDATA[<!ELEMENT Font (#PCDATA) >
  /// ]]></remarks>
  public class Font : BaseInlineElement {
    protected string _id;
    protected string _class;
    protected string _style;
    protected string _title;
    protected string _lang;
    protected string _dir;
    protected string _size;
    protected string _color;
    protected string _face;

    public  Font() {
    }

    /// <summary>
    /// Stores each argument as given, so null leaves that attribute unset and WriteTo leaves it
    /// out.
    /// </summary>
    public Font(string _id, string _class, string _style, string _title, string _lang, string _dir, string _size, string _color, string _face) {
      this._id = _id;
      this._class = _class;
      this._style = _style;
      this._title = _title;
      this._lang = _lang;
      this._dir = _dir;
      this._size = _size;
      this._color = _color;
      this._face = _face;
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

    // This connote the Font Element.
    // string: size type attribute
    public virtual string Size {
      get { return _size; } set { _size = value; }
    }

    // The text color.
    // The default value for this attribute is implementation specific.
    // If no value is supplied for the text element, then the value of the Basefont
    // Element is used.
    // string: color type attribute
    public virtual string Color {
      get { return _color; } set { _color = value; }
    }

    // A list of comma-separated font names.
    // If no value is supplied for the text element, then the value of the Basefont
    // Element is used.
    // string: face type attribute
    public virtual string Face {
      get { return _face; } set { _face = value; }
    }

    /// <summary>
    /// Builds a Font from its XML syntax-tree form. Attributes are read by name; child nodes are
    /// read by position.
    /// </summary>
    public static AbstractSyntaxNode ReadFrom(XmlElement element) {
      Font myFont = new Font();
      // Index of the next child node to read. It ends where the inline children begin.
      int i = 0;
      
      myFont.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
      
      myFont.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
      
      myFont.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
      
      myFont.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
      
      myFont.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
      
      myFont.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
      
      // No value is taken from an enclosing Basefont here. An absent size, color or face stays as
      // whatever GetAttributeValue returns for null.
      myFont.Size = MyUtils.GetAttributeValue(element.Attributes["size"]);
      
      myFont.Color = MyUtils.GetAttributeValue(element.Attributes["color"]);
      
      myFont.Face = MyUtils.GetAttributeValue(element.Attributes["face"]);
      
      // Process first element as Single-Element - type: UnknownAttributes
      if ((i < element.ChildNodes.Count)
          && (element.ChildNodes[i].LocalName == "unknownAttributes")) {
        myFont.UnknownAttributes = (UnknownAttributes)
            (MyUtils.ReadSingleFrom(element.ChildNodes[i]));
        i++;
      }
      
      // Process first element as Single-Element - type: Decs
      if ((i < element.ChildNodes.Count)
          && (element.ChildNodes[i].LocalName == "decs")) {
        myFont.Decs = (Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[i]));
        i++;
      }
      
      // Process rest of elements as Inline-Elements
      myFont.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(
          element, i);
      
      return myFont;
    }

    // Write the element in a XHtml format
    public override void WriteTo(XmlWriter w) {
      // Attributes must be written before any child element, so all nine come first. Size, color
      // and face follow the global attributes.
      w.WriteStartElement("font", "urn:xhtml.ais");
      
      // Writting attribute: Id of type: string
      if (_id != null) {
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
      
      // Writting attribute: Size of type: string
      if (_size != null) {
        w.WriteAttributeString("size", _size.ToString());
      }
      
      // Writting attribute: Color of type: string
      if (_color != null) {
        w.WriteAttributeString("color", _color.ToString());
      }
      
      // Writting attribute: Face of type: string
      if (_face != null) {
        w.WriteAttributeString("face", _face.ToString());
      }
      
      // Written in the same order ReadFrom expects: unknownAttributes, then decs, then children.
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
      // Compares only the nine attributes declared here. UnknownAttributes, Decs and children take
      // no part. IsAssignableFrom lets an instance of any subclass of Font match.
      return (obj != null) && (typeof(Font).IsAssignableFrom(obj.GetType())) && (MyUtils.CheckEqualObjects(_id, ((Font)(obj))._id))
          && (MyUtils.CheckEqualObjects(_class, ((Font)(obj))._class)) && (MyUtils.CheckEqualObjects(
          _style, ((Font)(obj))._style)) && (MyUtils.CheckEqualObjects(
          _title, ((Font)(obj))._title)) && (MyUtils.CheckEqualObjects(_lang, ((Font)(obj))._lang)) && (MyUtils.CheckEqualObjects(
          _dir, ((Font)(obj))._dir)) && (MyUtils.CheckEqualObjects(_size, ((Font)(
          obj))._size)) && (MyUtils.CheckEqualObjects(_color, ((Font)(obj))._color))
          && (MyUtils.CheckEqualObjects(_face, ((Font)(obj))._face));
    }

    public override int GetHashCode() {
      return base.GetHashCode();
    }
  }
}
