/*
 * Models an XHTML textarea element as a tree node that round-trips through XML. ReadFrom fills
 * twenty-seven string fields from same-named attributes of an XmlElement. It then consumes an
 * optional leading unknownAttributes child and an optional decs child, and hands the rest to
 * MyUtils as nested elements. WriteTo writes the element in the urn:xhtml.ais namespace in that
 * order: the non-null attributes, then the two optional parts, then the children. Equals checks
 * type, every attribute field and the child list, and GetHashCode defers to the base class.
 */
using System.Xml;
using System.Collections.Generic;

using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// UnknownAttributes and Decs are inherited members used by ReadFrom and WriteTo. This class
	/// adds the textarea attributes and the nested child list.
	/// </summary>
	public class Textarea : BaseHtmlElement
	{
		/// <summary>
		/// Each field holds the exact text of one attribute. A null field means the attribute was
		/// not set and will not be written; an empty string is a set value and is written.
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
		/// <summary>
		/// accesskey, tabindex, rows and cols stay strings with no numeric parsing, so rows="4" is
		/// stored as "4", and a non-numeric value such as "abc" is accepted and written back
		/// unchanged.
		/// </summary>
		protected string _accesskey;
		protected string _tabindex;
		protected string _onfocus;
		protected string _onblur;
		protected string _name;
		protected string _rows;
		protected string _cols;
		/// <summary>
		/// disabled and readonly are text, not booleans, so the markup's own value is kept for
		/// output.
		/// </summary>
		protected string _disabled;
		protected string _readonly;
		protected string _onselect;
		protected string _onchange;
		/// <summary>
		/// Holds the nested child nodes in document order. A constructor always sets it, but the
		/// BaseHtmlElement setter can later replace it with any List, including null.
		/// </summary>
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;

		/// <summary>
		/// Leaves every attribute null and the child list empty. ReadFrom relies on this
		/// constructor before assigning what it parsed.
		/// </summary>
		public Textarea()
		{
			_BaseHtmlElementCollection = new List<BaseHtmlElement>();
		}
		/// <summary>
		/// Assigns each argument straight to its field, so null arguments leave those attributes
		/// unset. The child collection is copied into a fresh List, so the caller keeps its own
		/// list and can change it without affecting this node. Passing null for the collection
		/// throws ArgumentNullException from the List constructor.
		/// </summary>
		public Textarea (string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _accesskey, string _tabindex, string _onfocus, string _onblur, string _name, string _rows, string _cols, string _disabled, string _readonly, string _onselect, string _onchange, IList<BaseHtmlElement> _BaseHtmlElementCollection)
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
			this._rows = _rows;
			this._cols = _cols;
			this._disabled = _disabled;
			this._readonly = _readonly;
			this._onselect = _onselect;
			this._onchange = _onchange;
			this._BaseHtmlElementCollection = new List<BaseHtmlElement>(_BaseHtmlElementCollection);
		}

		/// <summary>
		/// Accessors have no validation. Because they are virtual and ReadFrom assigns through
		/// them, a derived type can intercept parsed values.
		/// </summary>
		public virtual string Id
		{
			get
			{
				return _id;
			}
			set
			{
				this._id = value;
			}
		}
		public virtual string Class
		{
			get
			{
				return _class;
			}
			set
			{
				this._class = value;
			}
		}
		public virtual string Style
		{
			get
			{
				return _style;
			}
			set
			{
				this._style = value;
			}
		}
		public virtual string Title
		{
			get
			{
				return _title;
			}
			set
			{
				this._title = value;
			}
		}
		public virtual string Lang
		{
			get
			{
				return _lang;
			}
			set
			{
				this._lang = value;
			}
		}
		public virtual string Dir
		{
			get
			{
				return _dir;
			}
			set
			{
				this._dir = value;
			}
		}
		public virtual string Onclick
		{
			get
			{
				return _onclick;
			}
			set
			{
				this._onclick = value;
			}
		}
		public virtual string Ondblclick
		{
			get
			{
				return _ondblclick;
			}
			set
			{
				this._ondblclick = value;
			}
		}
		public virtual string Onmousedown
		{
			get
			{
				return _onmousedown;
			}
			set
			{
				this._onmousedown = value;
			}
		}
		public virtual string Onmouseup
		{
			get
			{
				return _onmouseup;
			}
			set
			{
				this._onmouseup = value;
			}
		}
		public virtual string Onmouseover
		{
			get
			{
				return _onmouseover;
			}
			set
			{
				this._onmouseover = value;
			}
		}
		public virtual string Onmousemove
		{
			get
			{
				return _onmousemove;
			}
			set
			{
				this._onmousemove = value;
			}
		}
		public virtual string Onmouseout
		{
			get
			{
				return _onmouseout;
			}
			set
			{
				this._onmouseout = value;
			}
		}
		public virtual string Onkeypress
		{
			get
			{
				return _onkeypress;
			}
			set
			{
				this._onkeypress = value;
			}
		}
		public virtual string Onkeydown
		{
			get
			{
				return _onkeydown;
			}
			set
			{
				this._onkeydown = value;
			}
		}
		public virtual string Onkeyup
		{
			get
			{
				return _onkeyup;
			}
			set
			{
				this._onkeyup = value;
			}
		}
		public virtual string Accesskey
		{
			get
			{
				return _accesskey;
			}
			set
			{
				this._accesskey = value;
			}
		}
		public virtual string Tabindex
		{
			get
			{
				return _tabindex;
			}
			set
			{
				this._tabindex = value;
			}
		}
		public virtual string Onfocus
		{
			get
			{
				return _onfocus;
			}
			set
			{
				this._onfocus = value;
			}
		}
		public virtual string Onblur
		{
			get
			{
				return _onblur;
			}
			set
			{
				this._onblur = value;
			}
		}
		public virtual string Name
		{
			get
			{
				return _name;
			}
			set
			{
				this._name = value;
			}
		}
		/// <summary>
		/// Rows and Cols accept any string, and nothing checks that they hold positive numbers.
		/// </summary>
		public virtual string Rows
		{
			get
			{
				return _rows;
			}
			set
			{
				this._rows = value;
			}
		}
		public virtual string Cols
		{
			get
			{
				return _cols;
			}
			set
			{
				this._cols = value;
			}
		}
		public virtual string Disabled
		{
			get
			{
				return _disabled;
			}
			set
			{
				this._disabled = value;
			}
		}
		public virtual string Readonly
		{
			get
			{
				return _readonly;
			}
			set
			{
				this._readonly = value;
			}
		}
		public virtual string Onselect
		{
			get
			{
				return _onselect;
			}
			set
			{
				this._onselect = value;
			}
		}
		public virtual string Onchange
		{
			get
			{
				return _onchange;
			}
			set
			{
				this._onchange = value;
			}
		}
		
		/// <summary>
		/// Returns the stored list itself, so adding to the returned list changes what WriteTo
		/// emits. The setter keeps the reference it is given rather than copying it, and the cast
		/// means a non-List IList implementation throws InvalidCastException.
		/// </summary>
		public virtual IList<BaseHtmlElement> BaseHtmlElement
		{
			get
			{
				return _BaseHtmlElementCollection;
			}
			set
			{
				this._BaseHtmlElementCollection = (List<BaseHtmlElement>) value;
			}
		}
		/// <summary>
		/// Builds a Textarea from one XmlElement. Each attribute is looked up by qualified name,
		/// and XmlAttributeCollection returns null for one that is missing. That null, or the found
		/// XmlAttribute, goes to MyUtils.GetAttributeValue, whose result is stored through the
		/// property.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Textarea elem = new Textarea();
			int index = 0;
			elem.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			elem.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
			elem.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
			elem.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
			elem.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
			elem.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
			elem.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
			elem.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
			elem.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
			elem.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
			elem.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
			elem.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
			elem.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
			elem.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
			elem.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
			elem.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
			elem.Accesskey = MyUtils.GetAttributeValue(element.Attributes["accesskey"]);
			elem.Tabindex = MyUtils.GetAttributeValue(element.Attributes["tabindex"]);
			elem.Onfocus = MyUtils.GetAttributeValue(element.Attributes["onfocus"]);
			elem.Onblur = MyUtils.GetAttributeValue(element.Attributes["onblur"]);
			elem.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			elem.Rows = MyUtils.GetAttributeValue(element.Attributes["rows"]);
			elem.Cols = MyUtils.GetAttributeValue(element.Attributes["cols"]);
			elem.Disabled = MyUtils.GetAttributeValue(element.Attributes["disabled"]);
			elem.Readonly = MyUtils.GetAttributeValue(element.Attributes["readonly"]);
			elem.Onselect = MyUtils.GetAttributeValue(element.Attributes["onselect"]);
			elem.Onchange = MyUtils.GetAttributeValue(element.Attributes["onchange"]);
			// The optional children are matched by position and LocalName only, so the namespace
			// is not checked. With children decs, br, the first test fails at position 0, the
			// second matches decs and moves index to 1, and br starts the child list. A whitespace
			// or text node at position 0 has a LocalName such as "#whitespace", so neither
			// optional part is picked up.
			if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "unknownAttributes")
			{
				elem.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				++index;
			}
			// This check runs after the unknownAttributes one, so decs is recognised only as the
			// first child or right after unknownAttributes.
			if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "decs")
			{
				elem.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				++index;
			}
			// Reads all children from index to the end, so anything the two checks skipped,
			// including an out-of-order unknownAttributes, lands in this list.
			elem.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, index);
			return elem;
		}

		/// <summary>
		/// Emits the element and its attributes in field order, skipping nulls, so an attribute
		/// absent on read stays absent on write when GetAttributeValue gives null for it.
		/// Attributes must all come before UnknownAttributes, Decs and the children, because
		/// XmlWriter rejects attributes after child content starts. That order also matches the
		/// positions ReadFrom expects.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("textarea", "urn:xhtml.ais");
			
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
			if (_rows != null)
			{
				w.WriteAttributeString("rows", _rows.ToString());
			}
			if (_cols != null)
			{
				w.WriteAttributeString("cols", _cols.ToString());
			}
			if (_disabled != null)
			{
				w.WriteAttributeString("disabled", _disabled.ToString());
			}
			if (_readonly != null)
			{
				w.WriteAttributeString("readonly", _readonly.ToString());
			}
			if (_onselect != null)
			{
				w.WriteAttributeString("onselect", _onselect.ToString());
			}
			if (_onchange != null)
			{
				w.WriteAttributeString("onchange", _onchange.ToString());
			}
			// Written right after the attributes so that, when read back, it sits at the first
			// child position ReadFrom tests.
			if (UnknownAttributes != null)
			{
				UnknownAttributes.WriteTo(w);
			}
			if (Decs != null)
			{
				Decs.WriteTo(w);
			}
			// Children are written last, after both optional parts, which keeps them from being
			// mistaken for those parts on a later read.
			MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}

		/// <summary>
		/// Accepts a Textarea or any subclass. It compares all twenty-seven attribute fields
		/// through MyUtils.CheckEqualObjects and then the child lists through
		/// MyUtils.ElementsEquals, and the &amp;&amp; chain stops at the first difference.
		/// UnknownAttributes and Decs are not compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && typeof(Textarea).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_id, ((Textarea)obj)._id) && MyUtils.CheckEqualObjects(_class, ((Textarea)obj)._class) && MyUtils.CheckEqualObjects(_style, ((Textarea)obj)._style) && MyUtils.CheckEqualObjects(_title, ((Textarea)obj)._title) && MyUtils.CheckEqualObjects(_lang, ((Textarea)obj)._lang) && MyUtils.CheckEqualObjects(_dir, ((Textarea)obj)._dir) && MyUtils.CheckEqualObjects(_onclick, ((Textarea)obj)._onclick) && MyUtils.CheckEqualObjects(_ondblclick, ((Textarea)obj)._ondblclick) && MyUtils.CheckEqualObjects(_onmousedown, ((Textarea)obj)._onmousedown) && MyUtils.CheckEqualObjects(_onmouseup, ((Textarea)obj)._onmouseup) && MyUtils.CheckEqualObjects(_onmouseover, ((Textarea)obj)._onmouseover) && MyUtils.CheckEqualObjects(_onmousemove, ((Textarea)obj)._onmousemove) && MyUtils.CheckEqualObjects(_onmouseout, ((Textarea)obj)._onmouseout) && MyUtils.CheckEqualObjects(_onkeypress, ((Textarea)obj)._onkeypress) && MyUtils.CheckEqualObjects(_onkeydown, ((Textarea)obj)._onkeydown) && MyUtils.CheckEqualObjects(_onkeyup, ((Textarea)obj)._onkeyup) && MyUtils.CheckEqualObjects(_accesskey, ((Textarea)obj)._accesskey) && MyUtils.CheckEqualObjects(_tabindex, ((Textarea)obj)._tabindex) && MyUtils.CheckEqualObjects(_onfocus, ((Textarea)obj)._onfocus) && MyUtils.CheckEqualObjects(_onblur, ((Textarea)obj)._onblur) && MyUtils.CheckEqualObjects(_name, ((Textarea)obj)._name) && MyUtils.CheckEqualObjects(_rows, ((Textarea)obj)._rows) && MyUtils.CheckEqualObjects(_cols, ((Textarea)obj)._cols) && MyUtils.CheckEqualObjects(_disabled, ((Textarea)obj)._disabled) && MyUtils.CheckEqualObjects(_readonly, ((Textarea)obj)._readonly) && MyUtils.CheckEqualObjects(_onselect, ((Textarea)obj)._onselect) && MyUtils.CheckEqualObjects(_onchange, ((Textarea)obj)._onchange) && MyUtils.ElementsEquals<BaseHtmlElement>(_BaseHtmlElementCollection, ((Textarea)obj)._BaseHtmlElementCollection);
		}

		/// <summary>
		/// Returns the base class hash without using any field that Equals compares.
		/// </summary>
		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
		
	}
	
}
