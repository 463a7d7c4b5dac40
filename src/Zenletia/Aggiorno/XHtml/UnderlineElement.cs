/*
 * Holds one XHTML underline element as sixteen optional string attributes, plus the
 * UnknownAttributes and Decs parts and the child elements it inherits. ReadFrom fills an instance
 * from an XmlElement by attribute name and then by child position. WriteTo emits it as a u element
 * in the urn:xhtml.ais namespace, in the order ReadFrom reads. Equals compares the attribute
 * strings and also the child element collections. GetHashCode returns the base class value.
 */
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
  public class UnderlineElement : BaseInlineElement
  {
    //Plain attributes
    protected string _id;
    /// <summary>
    /// Every attribute field here uses null for absent. WriteTo leaves out null fields but writes
    /// an empty string as an attribute with no text.
    /// </summary>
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

    // Default Constructor
    public UnderlineElement()
    {
    }

    // Constructor with arguments
    public UnderlineElement(
     string _id,
     string _class,
     string _style,
     string _title,
     string _lang,
     string _dir,
     string _onclick,
     string _ondblclick,
     string _onmousedown,
     string _onmouseup,
     string _onmouseover,
     string _onmousemove,
     string _onmouseout,
     string _onkeypress,
     string _onkeydown,
     string _onkeyup
    )
    {
      // The parameters reuse the field names, so this. is needed to reach the fields. A plain
      // assignment would copy each parameter onto itself and leave the fields null.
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

    /// <summary>
    /// Each property is a simple pass-through to its field. Because the properties are virtual, a
    /// subclass override changes what ReadFrom stores, but WriteTo and Equals bypass the properties
    /// and read the fields.
    /// </summary>
    public virtual string Id
    {
      get { return _id;}
      set { _id = value;}
    }
    public virtual string Class
    {
      get { return _class;}
      set { _class = value;}
    }
    public virtual string Style
    {
      get { return _style;}
      set { _style = value;}
    }
    public virtual string Title
    {
      get { return _title;}
      set { _title = value;}
    }
    public virtual string Lang
    {
      get { return _lang;}
      set { _lang = value;}
    }
    public virtual string Dir
    {
      get { return _dir;}
      set { _dir = value;}
    }
    public virtual string Onclick
    {
      get { return _onclick;}
      set { _onclick = value;}
    }
    public virtual string Ondblclick
    {
      get { return _ondblclick;}
      set { _ondblclick = value;}
    }
    public virtual string Onmousedown
    {
      get { return _onmousedown;}
      set { _onmousedown = value;}
    }
    public virtual string Onmouseup
    {
      get { return _onmouseup;}
      set { _onmouseup = value;}
    }
    public virtual string Onmouseover
    {
      get { return _onmouseover;}
      set { _onmouseover = value;}
    }
    public virtual string Onmousemove
    {
      get { return _onmousemove;}
      set { _onmousemove = value;}
    }
    public virtual string Onmouseout
    {
      get { return _onmouseout;}
      set { _onmouseout = value;}
    }
    public virtual string Onkeypress
    {
      get { return _onkeypress;}
      set { _onkeypress = value;}
    }
    public virtual string Onkeydown
    {
      get { return _onkeydown;}
      set { _onkeydown = value;}
    }
    public virtual string Onkeyup
    {
      get { return _onkeyup;}
      set { _onkeyup = value;}
    }

    /// <summary>
    /// Reads any XmlElement into a new UnderlineElement without checking the element's name. The
    /// caller gets it back as AbstractSyntaxNode and has to cast it.
    /// </summary>
    public static AbstractSyntaxNode ReadFrom(XmlElement element)
    {
      UnderlineElement result = new UnderlineElement();
      // Tracks how many leading child nodes have been used. It can end at 0, 1 or 2, and the
      // children from that position onward are passed to ReadManyFromChilds.
      int index = 0;
      // Lookups use the exact attribute name with no namespace. The indexer gives null for an
      // attribute that is not present, and that null is passed on to MyUtils.GetAttributeValue.
      result.Id =
        MyUtils.GetAttributeValue(element.Attributes["id"]);
      result.Class =
        MyUtils.GetAttributeValue(element.Attributes["class"]);
      result.Style =
        MyUtils.GetAttributeValue(element.Attributes["style"]);
      result.Title =
        MyUtils.GetAttributeValue(element.Attributes["title"]);
      result.Lang =
        MyUtils.GetAttributeValue(element.Attributes["lang"]);
      result.Dir =
        MyUtils.GetAttributeValue(element.Attributes["dir"]);
      result.Onclick =
        MyUtils.GetAttributeValue(element.Attributes["onclick"]);
      result.Ondblclick =
        MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
      result.Onmousedown =
        MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
      result.Onmouseup =
        MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
      result.Onmouseover =
        MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
      result.Onmousemove =
        MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
      result.Onmouseout =
        MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
      result.Onkeypress =
        MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
      result.Onkeydown =
        MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
      result.Onkeyup =
        MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
      // Read one

      if (index < element.ChildNodes.Count
        && element.ChildNodes[index].LocalName == "unknownAttributes")
      {
        // Accepted only as the first child node, compared by LocalName alone. A leading whitespace
        // or comment node has another LocalName, so unknownAttributes would then remain among the
        // nodes read as children.
        result.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(
          element.ChildNodes[index]);
        index++;
      }
      // Read one

      if (index < element.ChildNodes.Count
        && element.ChildNodes[index].LocalName == "decs")
      {
        // Checked at whatever index the previous step left. decs is therefore found first or
        // second, but an unknownAttributes placed after it is not taken as that part.
        result.Decs = (Decs) MyUtils.ReadSingleFrom(
          element.ChildNodes[index]);
        // Example: children unknownAttributes, decs, em move index from 0 to 1 to 2, so em alone
        // is read into Children.
        index++;
      }
      // Read many
      result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(
        element, index);
      // Only the sixteen named attributes are carried over. Other attributes on the source element
      // are ignored.
      return result;
    }
    /// <summary>
    /// Writes the attributes, then UnknownAttributes, then Decs, then the children. This is the
    /// same sequence ReadFrom expects, so the output can be read back by it.
    /// </summary>
    public override void WriteTo(XmlWriter w)
    {
      // The written local name is always u, independent of the name of the element ReadFrom was
      // given.
      w.WriteStartElement("u", "urn:xhtml.ais");
      //write plane attributes
      if (_id != null)
      {
        // XmlWriter allows attributes only while the start tag is open, so every plain attribute
        // is written before any nested content. ToString on a string returns that same string.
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
      // Comes before Decs, in the order ReadFrom checks for the two optional parts.
      if (this.UnknownAttributes != null)
      {
        this.UnknownAttributes.WriteTo(w);
      }
      // Skipped when null, so nothing is written, and ReadFrom leaves Decs unassigned on reading
      // the output.
      if (this.Decs != null)
      {
        this.Decs.WriteTo(w);
      }
      // The children written here come from the _BaseHtmlElementCollection field via
      // MyUtils.WriteAllTo.
      MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
      // Closes the u element started at the top. The method has no early exit, so the start and
      // end always pair.
      w.WriteEndElement();
    }
    /// <summary>
    /// Equal when obj is an UnderlineElement or a subclass of it, all sixteen attribute strings
    /// match under MyUtils.CheckEqualObjects, and MyUtils.ElementsEquals accepts the two child
    /// element collections. UnknownAttributes and Decs are not compared.
    /// </summary>
    public override bool Equals(object obj)
    {
      // The && chain stops at the first failing test, so the child collections are compared only
      // after every attribute matches. The null and type checks come first, which keeps each cast
      // valid.
      return obj != null
                     && typeof(UnderlineElement).IsAssignableFrom(obj.GetType())
                     && MyUtils.CheckEqualObjects(_id, ((UnderlineElement)obj)._id)
                     && MyUtils.CheckEqualObjects(_class, ((UnderlineElement)obj)._class)
                     && MyUtils.CheckEqualObjects(_style, ((UnderlineElement)obj)._style)
                     && MyUtils.CheckEqualObjects(_title, ((UnderlineElement)obj)._title)
                     && MyUtils.CheckEqualObjects(_lang, ((UnderlineElement)obj)._lang)
                     && MyUtils.CheckEqualObjects(_dir, ((UnderlineElement)obj)._dir)
                     && MyUtils.CheckEqualObjects(_onclick, ((UnderlineElement)obj)._onclick)
                     && MyUtils.CheckEqualObjects(_ondblclick, ((UnderlineElement)obj)._ondblclick)
                     && MyUtils.CheckEqualObjects(_onmousedown, ((UnderlineElement)obj)._onmousedown)
                     && MyUtils.CheckEqualObjects(_onmouseup, ((UnderlineElement)obj)._onmouseup)
                     && MyUtils.CheckEqualObjects(_onmouseover, ((UnderlineElement)obj)._onmouseover)
                     && MyUtils.CheckEqualObjects(_onmousemove, ((UnderlineElement)obj)._onmousemove)
                     && MyUtils.CheckEqualObjects(_onmouseout, ((UnderlineElement)obj)._onmouseout)
                     && MyUtils.CheckEqualObjects(_onkeypress, ((UnderlineElement)obj)._onkeypress)
                     && MyUtils.CheckEqualObjects(_onkeydown, ((UnderlineElement)obj)._onkeydown)
                     && MyUtils.CheckEqualObjects(_onkeyup, ((UnderlineElement)obj)._onkeyup)
                     && MyUtils.ElementsEquals<BaseHtmlElement>(_BaseHtmlElementCollection, ((UnderlineElement)obj)._BaseHtmlElementCollection);
    }
    public override int GetHashCode()
    {
      // Returns the base class hash and ignores the attribute fields and children that Equals
      // looks at.
      return base.GetHashCode();
    }
  }
}
