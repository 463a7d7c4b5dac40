/*
 * Maps an object element between an XmlElement and a node object, in both directions. ReadFrom
 * copies thirty-three named attributes into string fields and takes an optional unknownAttributes
 * child and an optional decs child, in that order. It then hands every remaining child to
 * MyUtils.ReadManyFromChilds as content. WriteTo writes the same attributes in the same order,
 * skipping nulls, followed by those children and the content collection, inside an object element
 * in the urn:xhtml.ais namespace. Unlike Applet, content here is a list read from all remaining
 * children rather than one node at a fixed position.
 */
using System;
using System.Xml;
using System.Reflection;

// This is a thin node tree, meaning that it does not contains extra 
// temps or results values to the used to process the tree.
// This resembles closely a custom XML DOM library
namespace Zenletia.Aggiorno.XHtml {
	public class ObjectElement : BaseInlineElement
{
		protected string _id; //Document-wide unique id # IMPLIED
		protected string _class; //space separated list of classes # IMPLIED
		protected string _style; //associated style info # IMPLIED
		protected string _title; //advisory title # IMPLIED
		protected string _lang; // # IMPLIED  #CONREF
		protected string _dir; // #IMPLIED  #CONREF
		protected string _onclick; //a pointer button was clicked # IMPLIED
		protected string _ondblclick; //a pointer button was double clicked # IMPLIED
		protected string _onmousedown; //a pointer button was pressed down # IMPLIED
		protected string _onmouseup; //a pointer button was released # IMPLIED
		protected string _onmouseover; //a pointer was moved onto # IMPLIED
		protected string _onmousemove; //a pointer was moved within # IMPLIED
		protected string _onmouseout; //a pointer was moved away # IMPLIED
		protected string _onkeypress; //a key was pressed and released # IMPLIED
		protected string _onkeydown; //a key was pressed down # IMPLIED
		protected string _onkeyup; //a key was released # IMPLIED
		/// <summary>
		/// Stored as text, not as a bool. ReadFrom copies the attribute verbatim and WriteTo writes
		/// any non-null value back, so declare="declare" round-trips as it is.
		/// </summary>
		protected string _declare; //declare but don't instantiate flag # IMPLIED
		protected string _classid; //identifies an implementation # IMPLIED
		protected string _codebase; //base URI for classid, data, archive # IMPLIED
		protected string _data; //reference to object's data # IMPLIED
		protected string _type; //content type for data # IMPLIED
		protected string _codetype; //content type for code # IMPLIED
		/// <summary>
		/// Kept as one opaque string; the code never splits it, whatever separator the value uses.
		/// </summary>
		protected string _archive; //space separated list of URIs # IMPLIED
		protected string _standby; //message to show while loading # IMPLIED
		/// <summary>
		/// Height and width stay text, so "100" and "100%" are both kept verbatim, with no unit or
		/// range check.
		/// </summary>
		protected string _height; //override height # IMPLIED
		protected string _width; //override width # IMPLIED
		protected string _usemap; //use client-side image map # IMPLIED
		protected string _name; //submit as part of form # IMPLIED
		/// <summary>
		/// Text, not a number: no range or format check is made, so "-1" and "abc" both pass
		/// through unchanged.
		/// </summary>
		protected string _tabindex; // # IMPLIED  #CONREF
		protected string _align; // #IMPLIED -- v. frameborder -- -- icon, where X px --
		protected string _border;
		protected string _hspace; //horizontal gutter
		protected string _vspace;

		/// <summary>
		/// Leaves every field null; ReadFrom starts from this and fills fields through the
		/// properties, with Children, UnknownAttributes and Decs set separately.
		/// </summary>
		public ObjectElement() : base() {}

		/// <summary>
		/// The thirty-three parameters are all strings in field order, so swapping two arguments
		/// still compiles and stores a value under the wrong attribute. The this. prefix is needed
		/// because the parameters shadow the fields. No content is set here.
		/// </summary>
		public ObjectElement(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _declare, string _classid, string _codebase, string _data, string _type, string _codetype, string _archive, string _standby, string _height, string _width, string _usemap, string _name, string _tabindex, string _align, string _border, string _hspace, string _vspace) {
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
			this._declare = _declare;
			this._classid = _classid;
			this._codebase = _codebase;
			this._data = _data;
			this._type = _type;
			this._codetype = _codetype;
			this._archive = _archive;
			this._standby = _standby;
			this._height = _height;
			this._width = _width;
			this._usemap = _usemap;
			this._name = _name;
			this._tabindex = _tabindex;
			this._align = _align;
			this._border = _border;
			this._hspace = _hspace;
			this._vspace = _vspace;
		}

		/// <summary>
		/// Pass-through accessors. WriteTo and Equals read the fields directly, so a subclass
		/// overriding a getter changes neither the written XML nor equality.
		/// </summary>
		public  virtual string Id {
			get{ return _id; }
			set{ _id=value; }
		}

		public  virtual string Class {
			get{ return _class; }
			set{ _class=value; }
		}

		public  virtual string Style {
			get{ return _style; }
			set{ _style=value; }
		}

		public  virtual string Title {
			get{ return _title; }
			set{ _title=value; }
		}

		public  virtual string Lang {
			get{ return _lang; }
			set{ _lang=value; }
		}

		public  virtual string Dir {
			get{ return _dir; }
			set{ _dir=value; }
		}

		/// <summary>
		/// The event properties from here to Onkeyup hold script text as given; this class never
		/// runs or parses it. XmlWriter escapes characters such as &lt; and &amp; when the value is
		/// written as an attribute.
		/// </summary>
		public  virtual string Onclick {
			get{ return _onclick; }
			set{ _onclick=value; }
		}

		public  virtual string Ondblclick {
			get{ return _ondblclick; }
			set{ _ondblclick=value; }
		}

		public  virtual string Onmousedown {
			get{ return _onmousedown; }
			set{ _onmousedown=value; }
		}

		public  virtual string Onmouseup {
			get{ return _onmouseup; }
			set{ _onmouseup=value; }
		}

		public  virtual string Onmouseover {
			get{ return _onmouseover; }
			set{ _onmouseover=value; }
		}

		public  virtual string Onmousemove {
			get{ return _onmousemove; }
			set{ _onmousemove=value; }
		}

		public  virtual string Onmouseout {
			get{ return _onmouseout; }
			set{ _onmouseout=value; }
		}

		public  virtual string Onkeypress {
			get{ return _onkeypress; }
			set{ _onkeypress=value; }
		}

		public  virtual string Onkeydown {
			get{ return _onkeydown; }
			set{ _onkeydown=value; }
		}

		public  virtual string Onkeyup {
			get{ return _onkeyup; }
			set{ _onkeyup=value; }
		}

		public  virtual string Declare {
			get{ return _declare; }
			set{ _declare=value; }
		}

		public  virtual string Classid {
			get{ return _classid; }
			set{ _classid=value; }
		}

		public  virtual string Codebase {
			get{ return _codebase; }
			set{ _codebase=value; }
		}

		public  virtual string Data {
			get{ return _data; }
			set{ _data=value; }
		}

		public  virtual string Type {
			get{ return _type; }
			set{ _type=value; }
		}

		public  virtual string Codetype {
			get{ return _codetype; }
			set{ _codetype=value; }
		}

		public  virtual string Archive {
			get{ return _archive; }
			set{ _archive=value; }
		}

		public  virtual string Standby {
			get{ return _standby; }
			set{ _standby=value; }
		}

		public  virtual string Height {
			get{ return _height; }
			set{ _height=value; }
		}

		public  virtual string Width {
			get{ return _width; }
			set{ _width=value; }
		}

		public  virtual string Usemap {
			get{ return _usemap; }
			set{ _usemap=value; }
		}

		public  virtual string Name {
			get{ return _name; }
			set{ _name=value; }
		}

		public  virtual string Tabindex {
			get{ return _tabindex; }
			set{ _tabindex=value; }
		}

		public  virtual string Align {
			get{ return _align; }
			set{ _align=value; }
		}

		public  virtual string Border {
			get{ return _border; }
			set{ _border=value; }
		}

		public  virtual string Hspace {
			get{ return _hspace; }
			set{ _hspace=value; }
		}

		public  virtual string Vspace {
			get{ return _vspace; }
			set{ _vspace=value; }
		}

		/// <summary>
		/// The new keyword hides the base class's static ReadFrom, so the type named at the call
		/// decides which reader runs. childNo counts the leading child nodes taken by the optional
		/// blocks. Example: children [unknownAttributes, decs, a, b] pass both checks, leaving
		/// childNo at 2 before the content read.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			ObjectElement _node = new ObjectElement();
			int childNo = 0;
			// Attributes[name] yields null for an absent attribute; what is stored then is up to
			// MyUtils.GetAttributeValue. Each read touches only its own field, so the order of
			// these lines has no effect.
			_node.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			_node.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
			_node.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
			_node.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
			_node.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
			_node.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
			// Names are matched exactly in lower case, because attribute lookups in
			// XmlAttributeCollection are case-sensitive; an attribute spelled onClick is not
			// picked up.
			_node.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
			_node.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
			_node.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
			_node.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
			_node.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
			_node.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
			_node.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
			_node.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
			_node.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
			_node.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
			_node.Declare = MyUtils.GetAttributeValue(element.Attributes["declare"]);
			_node.Classid = MyUtils.GetAttributeValue(element.Attributes["classid"]);
			_node.Codebase = MyUtils.GetAttributeValue(element.Attributes["codebase"]);
			_node.Data = MyUtils.GetAttributeValue(element.Attributes["data"]);
			_node.Type = MyUtils.GetAttributeValue(element.Attributes["type"]);
			_node.Codetype = MyUtils.GetAttributeValue(element.Attributes["codetype"]);
			_node.Archive = MyUtils.GetAttributeValue(element.Attributes["archive"]);
			_node.Standby = MyUtils.GetAttributeValue(element.Attributes["standby"]);
			_node.Height = MyUtils.GetAttributeValue(element.Attributes["height"]);
			_node.Width = MyUtils.GetAttributeValue(element.Attributes["width"]);
			_node.Usemap = MyUtils.GetAttributeValue(element.Attributes["usemap"]);
			_node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			_node.Tabindex = MyUtils.GetAttributeValue(element.Attributes["tabindex"]);
			_node.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
			_node.Border = MyUtils.GetAttributeValue(element.Attributes["border"]);
			_node.Hspace = MyUtils.GetAttributeValue(element.Attributes["hspace"]);
			_node.Vspace = MyUtils.GetAttributeValue(element.Attributes["vspace"]);
			// Both optional blocks are recognised only by position and LocalName, so a namespace
			// prefix is ignored. ChildNodes also counts text and comment nodes, so one of those in
			// front makes both checks fail.
			if(childNo < element.ChildNodes.Count && element.ChildNodes[childNo].LocalName == "unknownAttributes") {
				_node.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[childNo]);
				childNo++;
			}
			// This check runs after the unknownAttributes check, so decs is found first only when
			// unknownAttributes is absent. With the order [decs, unknownAttributes], decs is taken
			// here and the unknownAttributes node falls through to the content read.
			if(childNo < element.ChildNodes.Count && element.ChildNodes[childNo].LocalName == "decs") {
				_node.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[childNo]);
				childNo++;
			}
			// childNo tells the helper how many leading nodes the optional blocks have already
			// taken.
			_node.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, childNo);
			return _node;
		}

		/// <summary>
		/// Attributes are written first, in the order ReadFrom reads them, because XmlWriter
		/// accepts attributes only before child content and throws InvalidOperationException
		/// otherwise. A null field is left out, while an empty string is written as an empty
		/// attribute.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			// The element is in the urn:xhtml.ais namespace with no prefix. XmlWriter declares
			// that namespace as the default where it is not already in scope, and the attributes
			// below stay in no namespace.
			w.WriteStartElement("object", "urn:xhtml.ais");
			if(_id != null) {
				w.WriteAttributeString("id", this._id.ToString());
			}
			if(_class != null) {
				w.WriteAttributeString("class", this._class.ToString());
			}
			if(_style != null) {
				w.WriteAttributeString("style", this._style.ToString());
			}
			if(_title != null) {
				w.WriteAttributeString("title", this._title.ToString());
			}
			if(_lang != null) {
				w.WriteAttributeString("lang", this._lang.ToString());
			}
			if(_dir != null) {
				w.WriteAttributeString("dir", this._dir.ToString());
			}
			if(_onclick != null) {
				w.WriteAttributeString("onclick", this._onclick.ToString());
			}
			if(_ondblclick != null) {
				w.WriteAttributeString("ondblclick", this._ondblclick.ToString());
			}
			if(_onmousedown != null) {
				w.WriteAttributeString("onmousedown", this._onmousedown.ToString());
			}
			if(_onmouseup != null) {
				w.WriteAttributeString("onmouseup", this._onmouseup.ToString());
			}
			if(_onmouseover != null) {
				w.WriteAttributeString("onmouseover", this._onmouseover.ToString());
			}
			if(_onmousemove != null) {
				w.WriteAttributeString("onmousemove", this._onmousemove.ToString());
			}
			if(_onmouseout != null) {
				w.WriteAttributeString("onmouseout", this._onmouseout.ToString());
			}
			if(_onkeypress != null) {
				w.WriteAttributeString("onkeypress", this._onkeypress.ToString());
			}
			if(_onkeydown != null) {
				w.WriteAttributeString("onkeydown", this._onkeydown.ToString());
			}
			if(_onkeyup != null) {
				w.WriteAttributeString("onkeyup", this._onkeyup.ToString());
			}
			if(_declare != null) {
				w.WriteAttributeString("declare", this._declare.ToString());
			}
			if(_classid != null) {
				w.WriteAttributeString("classid", this._classid.ToString());
			}
			if(_codebase != null) {
				w.WriteAttributeString("codebase", this._codebase.ToString());
			}
			if(_data != null) {
				w.WriteAttributeString("data", this._data.ToString());
			}
			if(_type != null) {
				w.WriteAttributeString("type", this._type.ToString());
			}
			if(_codetype != null) {
				w.WriteAttributeString("codetype", this._codetype.ToString());
			}
			if(_archive != null) {
				w.WriteAttributeString("archive", this._archive.ToString());
			}
			if(_standby != null) {
				w.WriteAttributeString("standby", this._standby.ToString());
			}
			if(_height != null) {
				w.WriteAttributeString("height", this._height.ToString());
			}
			if(_width != null) {
				w.WriteAttributeString("width", this._width.ToString());
			}
			if(_usemap != null) {
				w.WriteAttributeString("usemap", this._usemap.ToString());
			}
			if(_name != null) {
				w.WriteAttributeString("name", this._name.ToString());
			}
			if(_tabindex != null) {
				w.WriteAttributeString("tabindex", this._tabindex.ToString());
			}
			if(_align != null) {
				w.WriteAttributeString("align", this._align.ToString());
			}
			if(_border != null) {
				w.WriteAttributeString("border", this._border.ToString());
			}
			if(_hspace != null) {
				w.WriteAttributeString("hspace", this._hspace.ToString());
			}
			if(_vspace != null) {
				w.WriteAttributeString("vspace", this._vspace.ToString());
			}
			// The optional blocks go after all attributes and before the content, the order in
			// which ReadFrom looks for them.
			if(this.UnknownAttributes != null) {
				this.UnknownAttributes.WriteTo(w);
			}
			if(this.Decs != null) {
				this.Decs.WriteTo(w);
			}
			// Writes the inherited _BaseHtmlElementCollection through MyUtils.WriteAllTo, after
			// the optional blocks and before the end tag.
			MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}

		/// <summary>
		/// Compares the attribute fields one by one, where two nulls count as a match in the sense
		/// of MyUtils.CheckEqualObjects. The type test uses IsAssignableFrom, so an instance of a
		/// subclass of ObjectElement passes the type check and is then compared on these fields. Children,
		/// unknownAttributes and decs take no part in the comparison.
		/// </summary>
		public override bool Equals(object obj)
		{
			 return obj != null && typeof(ObjectElement).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_id, ((ObjectElement)obj)._id) && MyUtils.CheckEqualObjects(_class, ((ObjectElement)obj)._class) && MyUtils.CheckEqualObjects(_style, ((ObjectElement)obj)._style) && MyUtils.CheckEqualObjects(_title, ((ObjectElement)obj)._title) && MyUtils.CheckEqualObjects(_lang, ((ObjectElement)obj)._lang) && MyUtils.CheckEqualObjects(_dir, ((ObjectElement)obj)._dir) && MyUtils.CheckEqualObjects(_onclick, ((ObjectElement)obj)._onclick) && MyUtils.CheckEqualObjects(_ondblclick, ((ObjectElement)obj)._ondblclick) && MyUtils.CheckEqualObjects(_onmousedown, ((ObjectElement)obj)._onmousedown) && MyUtils.CheckEqualObjects(_onmouseup, ((ObjectElement)obj)._onmouseup) && MyUtils.CheckEqualObjects(_onmouseover, ((ObjectElement)obj)._onmouseover) && MyUtils.CheckEqualObjects(_onmousemove, ((ObjectElement)obj)._onmousemove) && MyUtils.CheckEqualObjects(_onmouseout, ((ObjectElement)obj)._onmouseout) && MyUtils.CheckEqualObjects(_onkeypress, ((ObjectElement)obj)._onkeypress) && MyUtils.CheckEqualObjects(_onkeydown, ((ObjectElement)obj)._onkeydown) && MyUtils.CheckEqualObjects(_onkeyup, ((ObjectElement)obj)._onkeyup) && MyUtils.CheckEqualObjects(_declare, ((ObjectElement)obj)._declare) && MyUtils.CheckEqualObjects(_classid, ((ObjectElement)obj)._classid) && MyUtils.CheckEqualObjects(_codebase, ((ObjectElement)obj)._codebase) && MyUtils.CheckEqualObjects(_data, ((ObjectElement)obj)._data) && MyUtils.CheckEqualObjects(_type, ((ObjectElement)obj)._type) && MyUtils.CheckEqualObjects(_codetype, ((ObjectElement)obj)._codetype) && MyUtils.CheckEqualObjects(_archive, ((ObjectElement)obj)._archive) && MyUtils.CheckEqualObjects(_standby, ((ObjectElement)obj)._standby) && MyUtils.CheckEqualObjects(_height, ((ObjectElement)obj)._height) && MyUtils.CheckEqualObjects(_width, ((ObjectElement)obj)._width) && MyUtils.CheckEqualObjects(_usemap, ((ObjectElement)obj)._usemap) && MyUtils.CheckEqualObjects(_name, ((ObjectElement)obj)._name) && MyUtils.CheckEqualObjects(_tabindex, ((ObjectElement)obj)._tabindex) && MyUtils.CheckEqualObjects(_align, ((ObjectElement)obj)._align) && MyUtils.CheckEqualObjects(_border, ((ObjectElement)obj)._border) && MyUtils.CheckEqualObjects(_hspace, ((ObjectElement)obj)._hspace) && MyUtils.CheckEqualObjects(_vspace, ((ObjectElement)obj)._vspace);
		}

		/// <summary>
		/// Returns the base class hash unchanged; none of the thirty-three fields compared in
		/// Equals feed into it.
		/// </summary>
		public override int GetHashCode()
		{
			 return base.GetHashCode();
		}
	}
}
