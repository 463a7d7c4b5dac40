/*
 * Maps an applet element between an XmlElement and a node object, in both directions. ReadFrom
 * copies fifteen named attributes into string fields. It then takes an optional unknownAttributes
 * child, an optional decs child and one content child, in that fixed order. WriteTo emits the same
 * attributes, skipping nulls, followed by those children, under the urn:xhtml.ais namespace. Every
 * value stays plain text, so a width of "50%" is read and written back unchanged.
 */
using System;
using System.Xml;
using System.Reflection;

// This is a thin node tree, meaning that it does not contains extra 
// temps or results values to the used to process the tree.
// This resembles closely a custom XML DOM library
namespace Zenletia.Aggiorno.XHtml {
	public class Applet : BaseHtmlElement
{
		protected string _id; //Document-wide unique id # IMPLIED
		protected string _class; //space separated list of classes # IMPLIED
		protected string _style; //associated style info # IMPLIED
		protected string _title; //advisory title # IMPLIED
		protected string _codebase;
		protected string _archive; //list of comma separated list of URIs # IMPLIED
		protected string _code;
		protected string _object; //serialized applet file # IMPLIED
		protected string _alt; //alternate text for browser # IMPLIED
		protected string _name; //used to identify this instance # IMPLIED
		protected string _width;
		protected string _height;
		protected string _align; // #IMPLIED -- v. frameborder -- -- icon, where X px --
		protected string _hspace; //horizontal gutter
		protected string _vspace;
		/// <summary>
		/// Single content node of the applet. ReadFrom fills it from the child after the optional
		/// unknownAttributes and decs children, WriteTo writes it after them, and Equals includes
		/// it.
		/// </summary>
		protected BaseHtmlElement _BaseHtmlElement;

		/// <summary>
		/// Leaves every field null; ReadFrom starts from this and then sets each value through the
		/// properties.
		/// </summary>
		public Applet() : base() {}

		/// <summary>
		/// The this. prefix is needed because the parameters shadow the fields; without it each
		/// line would assign a parameter to itself. UnknownAttributes and Decs are not set here.
		/// </summary>
		public Applet(string _id, string _class, string _style, string _title, string _codebase, string _archive, string _code, string _object, string _alt, string _name, string _width, string _height, string _align, string _hspace, string _vspace, BaseHtmlElement _BaseHtmlElement) {
			this._id = _id;
			this._class = _class;
			this._style = _style;
			this._title = _title;
			this._codebase = _codebase;
			this._archive = _archive;
			this._code = _code;
			this._object = _object;
			this._alt = _alt;
			this._name = _name;
			this._width = _width;
			this._height = _height;
			this._align = _align;
			this._hspace = _hspace;
			this._vspace = _vspace;
			this._BaseHtmlElement = _BaseHtmlElement;
		}

		/// <summary>
		/// Pass-through accessors. WriteTo and Equals read the fields directly, so a subclass
		/// overriding one of these getters changes neither the written XML nor equality.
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

		public  virtual string Codebase {
			get{ return _codebase; }
			set{ _codebase=value; }
		}

		public  virtual string Archive {
			get{ return _archive; }
			set{ _archive=value; }
		}

		public  virtual string Code {
			get{ return _code; }
			set{ _code=value; }
		}

		public  virtual string Object {
			get{ return _object; }
			set{ _object=value; }
		}

		public  virtual string Alt {
			get{ return _alt; }
			set{ _alt=value; }
		}

		public  virtual string Name {
			get{ return _name; }
			set{ _name=value; }
		}

		public  virtual string Width {
			get{ return _width; }
			set{ _width=value; }
		}

		public  virtual string Height {
			get{ return _height; }
			set{ _height=value; }
		}

		public  virtual string Align {
			get{ return _align; }
			set{ _align=value; }
		}

		public  virtual string Hspace {
			get{ return _hspace; }
			set{ _hspace=value; }
		}

		public  virtual string Vspace {
			get{ return _vspace; }
			set{ _vspace=value; }
		}

		public  virtual BaseHtmlElement BaseHtmlElement {
			get{ return _BaseHtmlElement; }
			set{ _BaseHtmlElement=value; }
		}

		/// <summary>
		/// The new keyword hides the base class's static ReadFrom, so the type named at the call
		/// decides which reader runs. childNo counts the leading child nodes already consumed.
		/// Example: children [decs, content] fail the unknownAttributes test and pass the decs
		/// test, leaving childNo at 1, so the content node is read from position 1.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Applet _node = new Applet();
			int childNo = 0;
			// Attributes[name] yields null when the attribute is absent; what is stored then is
			// whatever MyUtils.GetAttributeValue returns for null.
			_node.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			_node.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
			_node.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
			_node.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
			_node.Codebase = MyUtils.GetAttributeValue(element.Attributes["codebase"]);
			_node.Archive = MyUtils.GetAttributeValue(element.Attributes["archive"]);
			_node.Code = MyUtils.GetAttributeValue(element.Attributes["code"]);
			_node.Object = MyUtils.GetAttributeValue(element.Attributes["object"]);
			_node.Alt = MyUtils.GetAttributeValue(element.Attributes["alt"]);
			_node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			_node.Width = MyUtils.GetAttributeValue(element.Attributes["width"]);
			_node.Height = MyUtils.GetAttributeValue(element.Attributes["height"]);
			_node.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
			_node.Hspace = MyUtils.GetAttributeValue(element.Attributes["hspace"]);
			_node.Vspace = MyUtils.GetAttributeValue(element.Attributes["vspace"]);
			// Both checks look only at position and LocalName, so a namespace prefix is ignored.
			// ChildNodes counts every node kind, so a leading text or comment node makes both
			// checks fail.
			if(childNo < element.ChildNodes.Count && element.ChildNodes[childNo].LocalName == "unknownAttributes") {
				_node.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[childNo]);
				childNo++;
			}
			if(childNo < element.ChildNodes.Count && element.ChildNodes[childNo].LocalName == "decs") {
				_node.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[childNo]);
				childNo++;
			}
			// No bounds or name check is made here: the element must have a node at position
			// childNo, and that node is taken as the content whatever its name.
			_node.BaseHtmlElement = (BaseHtmlElement) MyUtils.ReadSingleFrom(element.ChildNodes[childNo]);
			childNo++;
			return _node;
		}

		/// <summary>
		/// All attributes are written before any child, as XmlWriter requires; an attribute written
		/// after child content throws InvalidOperationException. A null field is left out rather
		/// than written as an empty attribute.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("applet", "urn:xhtml.ais");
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
			if(_codebase != null) {
				w.WriteAttributeString("codebase", this._codebase.ToString());
			}
			if(_archive != null) {
				w.WriteAttributeString("archive", this._archive.ToString());
			}
			if(_code != null) {
				w.WriteAttributeString("code", this._code.ToString());
			}
			if(_object != null) {
				w.WriteAttributeString("object", this._object.ToString());
			}
			if(_alt != null) {
				w.WriteAttributeString("alt", this._alt.ToString());
			}
			if(_name != null) {
				w.WriteAttributeString("name", this._name.ToString());
			}
			if(_width != null) {
				w.WriteAttributeString("width", this._width.ToString());
			}
			if(_height != null) {
				w.WriteAttributeString("height", this._height.ToString());
			}
			if(_align != null) {
				w.WriteAttributeString("align", this._align.ToString());
			}
			if(_hspace != null) {
				w.WriteAttributeString("hspace", this._hspace.ToString());
			}
			if(_vspace != null) {
				w.WriteAttributeString("vspace", this._vspace.ToString());
			}
			if(this.UnknownAttributes != null) {
				this.UnknownAttributes.WriteTo(w);
			}
			if(this.Decs != null) {
				this.Decs.WriteTo(w);
			}
			// Called without a null check, so BaseHtmlElement must be set before writing; if it is
			// null this line throws NullReferenceException.
			this.BaseHtmlElement.WriteTo(w);
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			 // Fields are compared pairwise through MyUtils.CheckEqualObjects, and the chain stops
			 // at the first mismatch. IsAssignableFrom lets a subclass instance pass the type
			 // test. UnknownAttributes and Decs take no part.
			 return obj != null && typeof(Applet).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_id, ((Applet)obj)._id) && MyUtils.CheckEqualObjects(_class, ((Applet)obj)._class) && MyUtils.CheckEqualObjects(_style, ((Applet)obj)._style) && MyUtils.CheckEqualObjects(_title, ((Applet)obj)._title) && MyUtils.CheckEqualObjects(_codebase, ((Applet)obj)._codebase) && MyUtils.CheckEqualObjects(_archive, ((Applet)obj)._archive) && MyUtils.CheckEqualObjects(_code, ((Applet)obj)._code) && MyUtils.CheckEqualObjects(_object, ((Applet)obj)._object) && MyUtils.CheckEqualObjects(_alt, ((Applet)obj)._alt) && MyUtils.CheckEqualObjects(_name, ((Applet)obj)._name) && MyUtils.CheckEqualObjects(_width, ((Applet)obj)._width) && MyUtils.CheckEqualObjects(_height, ((Applet)obj)._height) && MyUtils.CheckEqualObjects(_align, ((Applet)obj)._align) && MyUtils.CheckEqualObjects(_hspace, ((Applet)obj)._hspace) && MyUtils.CheckEqualObjects(_vspace, ((Applet)obj)._vspace) && MyUtils.CheckEqualObjects(_BaseHtmlElement, ((Applet)obj)._BaseHtmlElement);
		}

		public override int GetHashCode()
		{
			 // Returns the base class hash unchanged; the fields compared in Equals are not mixed
			 // in.
			 return base.GetHashCode();
		}
	}
}
