// WARNING: DO NOT MANUALLY EDIT.
// Generated File.

namespace Zenletia.Aggiorno.XHtml {
  using System.Xml;

  /// <summary>
  /// Representing the  XHtml Element
  ///   generated from the Token.
  /// </summary>
  /// <remarks xml:space="preserve">
  /// <![CDATA[<!ELEMENT Basefont (#PCDATA) >
  /// ]]></remarks>
  public class Basefont : BaseHtmlElement {
    /// <summary>
    /// Unlike the other elements here, Basefont derives from BaseHtmlElement and has no child
    /// content. ReadFrom and WriteTo handle only attributes, unknownAttributes and decs.
    /// </summary>
    protected string _id;
    protected string _size;
    protected string _color;
    protected string _face;

    public  Basefont() {
    }

    public Basefont(string _id, string _size, string _color, string _face) {
      this._id = _id;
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

    // This connote the BaseFont Element.
    // This Attribute is Required.
    // string: size type attribute
    public virtual string Size {
      get { return _size; } set { _size = value; }
    }

    // The base text color.
    // The default value for this attribute is implementation specific.
    // string: color type attribute
    public virtual string Color {
      get { return _color; } set { _color = value; }
    }

    // A list of comma-separated font names.
    // string: face type attribute
    public virtual string Face {
      get { return _face; } set { _face = value; }
    }

    /// <summary>
    /// Reads the four attributes by name and up to two leading child nodes. Any further child nodes
    /// are not read.
    /// </summary>
    public static AbstractSyntaxNode ReadFrom(XmlElement element) {
      Basefont myBasefont = new Basefont();
      int i = 0;
      
      myBasefont.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
      
      myBasefont.Size = MyUtils.GetAttributeValue(element.Attributes["size"]);
      
      myBasefont.Color = MyUtils.GetAttributeValue(element.Attributes[
        "color"]);
      
      myBasefont.Face = MyUtils.GetAttributeValue(element.Attributes["face"]);
      
      // Process first element as Single-Element - type: UnknownAttributes
      if ((i < element.ChildNodes.Count)
          && (element.ChildNodes[i].LocalName == "unknownAttributes")) {
        myBasefont.UnknownAttributes = (UnknownAttributes)
            (MyUtils.ReadSingleFrom(element.ChildNodes[i]));
        i++;
      }
      
      // Process first element as Single-Element - type: Decs
      if ((i < element.ChildNodes.Count)
          && (element.ChildNodes[i].LocalName == "decs")) {
        myBasefont.Decs = (Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[i]));
        i++;
      }
      
      return myBasefont;
    }

    // Write the element in a XHtml format
    public override void WriteTo(XmlWriter w) {
      // Attributes must follow the start element directly, before unknownAttributes and decs are
      // written as child content.
      w.WriteStartElement("basefont", "urn:xhtml.ais");
      
      // Writting attribute: Id of type: string
      if (_id != null) {
        w.WriteAttributeString("id", _id.ToString());
      }
      
      // Writting attribute: Size of type: string
      if (_size != null) {
        // Size is written only when it is non-null. Nothing here enforces that it is present.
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
      
      if (this.UnknownAttributes != null) {
        this.UnknownAttributes.WriteTo(w);
      }
      
      if (this.Decs != null) {
        this.Decs.WriteTo(w);
      }
      
      w.WriteEndElement();
    }

    public override bool Equals(object obj) {
      // Compares id, size, color and face only. IsAssignableFrom lets an instance of any subclass
      // of Basefont match.
      return (obj != null) && (typeof(Basefont).IsAssignableFrom(obj.GetType())) && (MyUtils.CheckEqualObjects(_id, ((Basefont)(obj))._id))
          && (MyUtils.CheckEqualObjects(_size, ((Basefont)(
          obj))._size)) && (MyUtils.CheckEqualObjects(_color, ((Basefont)(
          obj))._color)) && (MyUtils.CheckEqualObjects(_face, ((Basefont)(obj)
          )._face));
    }

    public override int GetHashCode() {
      return base.GetHashCode();
    }
  }
}
