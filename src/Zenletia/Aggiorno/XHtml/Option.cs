/*
 * Models an XHTML option element as a tree node that can be read from and written back to XML.
 * ReadFrom builds an instance from an XmlElement in three steps: it copies twenty named attributes
 * into string fields, takes an optional unknownAttributes child and an optional decs child, and
 * reads the remaining children as nested elements. WriteTo emits the same shape in the
 * urn:xhtml.ais namespace and skips null fields, so its output keeps the child order that ReadFrom
 * expects. Equals compares the attribute fields and the child list.
 */
using System.Xml;
using System.Collections.Generic;

using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// UnknownAttributes and Decs are used here but not declared, so they come from the base chain;
	/// this class adds the option attributes and the child list.
	/// </summary>
	public class Option : BaseHtmlElement
	{
		/// <summary>
		/// Each attribute is kept as raw string text with no parsing or validation. Null means the
		/// attribute is absent, and WriteTo then omits it.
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
		/// selected and disabled are strings, not flags, so whatever text the markup carried is
		/// stored and written back unchanged.
		/// </summary>
		protected string _selected;
		protected string _disabled;
		protected string _label;
		protected string _value;
		/// <summary>
		/// Holds the nested element nodes in document order. Both constructors give it a list, so
		/// WriteTo and Equals have something to iterate, but the BaseHtmlElement setter can replace
		/// it.
		/// </summary>
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;

		/// <summary>
		/// Starts with an empty child list and every attribute null, which is the state ReadFrom
		/// then fills in.
		/// </summary>
		public Option()
		{
			_BaseHtmlElementCollection = new List<BaseHtmlElement>();
		}
		/// <summary>
		/// Copies the given children into a new list, so later changes to the caller's list leave
		/// this node unchanged, while the element objects themselves are shared. A null collection
		/// makes the List constructor throw ArgumentNullException.
		/// </summary>
		public Option (string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _selected, string _disabled, string _label, string _value, IList<BaseHtmlElement> _BaseHtmlElementCollection)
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
			this._selected = _selected;
			this._disabled = _disabled;
			this._label = _label;
			this._value = _value;
			this._BaseHtmlElementCollection = new List<BaseHtmlElement>(_BaseHtmlElementCollection);
		}

		/// <summary>
		/// The attribute properties are plain virtual accessors with no checks. ReadFrom assigns
		/// through them, so an override in a derived class also sees the parsed values.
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
		public virtual string Selected
		{
			get
			{
				return _selected;
			}
			set
			{
				this._selected = value;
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
		public virtual string Label
		{
			get
			{
				return _label;
			}
			set
			{
				this._label = value;
			}
		}
		public virtual string Value
		{
			get
			{
				return _value;
			}
			set
			{
				this._value = value;
			}
		}
		
		/// <summary>
		/// Exposes the live child list, not a copy. The setter stores the reference it is given
		/// after casting it to List&lt;BaseHtmlElement&gt;, so any other IList implementation
		/// throws InvalidCastException, and null is stored as is.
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
		/// Attributes are looked up by qualified name. The XmlAttributeCollection indexer yields
		/// null for a missing attribute, and each result goes through MyUtils.GetAttributeValue
		/// before it is stored.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Option elem = new Option();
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
			elem.Selected = MyUtils.GetAttributeValue(element.Attributes["selected"]);
			elem.Disabled = MyUtils.GetAttributeValue(element.Attributes["disabled"]);
			elem.Label = MyUtils.GetAttributeValue(element.Attributes["label"]);
			elem.Value = MyUtils.GetAttributeValue(element.Attributes["value"]);
			// The child slots are positional, and index marks the first unconsumed child. For
			// children unknownAttributes, decs, p, the two checks consume positions 0 and 1 and
			// the list read starts at 2. If decs comes first, position 0 is taken as decs and a
			// later unknownAttributes is left for the child list. ChildNodes also counts text and
			// whitespace nodes, whose LocalName begins with '#', so such a node in front stops
			// both matches.
			if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "unknownAttributes")
			{
				elem.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				++index;
			}
			if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "decs")
			{
				elem.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				++index;
			}
			// Every child from index onward becomes the child list, including any node the two
			// checks above did not match.
			elem.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, index);
			return elem;
		}

		/// <summary>
		/// Writes attributes first, then the inherited UnknownAttributes and Decs, then the
		/// children. XmlWriter accepts attributes only before any child content, and this order
		/// matches the slots ReadFrom checks. The attributes carry no namespace, only the element
		/// does.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("option", "urn:xhtml.ais");
			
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
			if (_selected != null)
			{
				w.WriteAttributeString("selected", _selected.ToString());
			}
			if (_disabled != null)
			{
				w.WriteAttributeString("disabled", _disabled.ToString());
			}
			if (_label != null)
			{
				w.WriteAttributeString("label", _label.ToString());
			}
			if (_value != null)
			{
				w.WriteAttributeString("value", _value.ToString());
			}
			if (UnknownAttributes != null)
			{
				UnknownAttributes.WriteTo(w);
			}
			if (Decs != null)
			{
				Decs.WriteTo(w);
			}
			MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}

		/// <summary>
		/// Accepts obj of type Option or any subclass. It then compares all twenty attribute fields
		/// pairwise through MyUtils.CheckEqualObjects and the child lists through
		/// MyUtils.ElementsEquals, and the &amp;&amp; chain stops at the first mismatch.
		/// UnknownAttributes and Decs take no part in the comparison.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && typeof(Option).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_id, ((Option)obj)._id) && MyUtils.CheckEqualObjects(_class, ((Option)obj)._class) && MyUtils.CheckEqualObjects(_style, ((Option)obj)._style) && MyUtils.CheckEqualObjects(_title, ((Option)obj)._title) && MyUtils.CheckEqualObjects(_lang, ((Option)obj)._lang) && MyUtils.CheckEqualObjects(_dir, ((Option)obj)._dir) && MyUtils.CheckEqualObjects(_onclick, ((Option)obj)._onclick) && MyUtils.CheckEqualObjects(_ondblclick, ((Option)obj)._ondblclick) && MyUtils.CheckEqualObjects(_onmousedown, ((Option)obj)._onmousedown) && MyUtils.CheckEqualObjects(_onmouseup, ((Option)obj)._onmouseup) && MyUtils.CheckEqualObjects(_onmouseover, ((Option)obj)._onmouseover) && MyUtils.CheckEqualObjects(_onmousemove, ((Option)obj)._onmousemove) && MyUtils.CheckEqualObjects(_onmouseout, ((Option)obj)._onmouseout) && MyUtils.CheckEqualObjects(_onkeypress, ((Option)obj)._onkeypress) && MyUtils.CheckEqualObjects(_onkeydown, ((Option)obj)._onkeydown) && MyUtils.CheckEqualObjects(_onkeyup, ((Option)obj)._onkeyup) && MyUtils.CheckEqualObjects(_selected, ((Option)obj)._selected) && MyUtils.CheckEqualObjects(_disabled, ((Option)obj)._disabled) && MyUtils.CheckEqualObjects(_label, ((Option)obj)._label) && MyUtils.CheckEqualObjects(_value, ((Option)obj)._value) && MyUtils.ElementsEquals<BaseHtmlElement>(_BaseHtmlElementCollection, ((Option)obj)._BaseHtmlElementCollection);
		}

		/// <summary>
		/// Hashing is left to the base class, and none of the fields compared in Equals is folded
		/// in here.
		/// </summary>
		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
		
	}
	
}
