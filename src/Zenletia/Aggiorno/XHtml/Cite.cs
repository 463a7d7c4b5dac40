/*
 * Maps a "cite" element in the urn:xhtml.ais namespace to and from a node with sixteen optional
 * string attributes plus the UnknownAttributes, Decs and Children members it inherits. ReadFrom
 * fills the attributes from an XmlElement, consumes an optional unknownAttributes child and then
 * an optional decs child at the front, and reads the rest as content. WriteTo writes those parts
 * back in the same order. Equals and GetHashCode both work over the same sixteen attribute fields,
 * so nodes that compare equal hash alike.
 */
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
	public class Cite : BaseInlineElement
	{
		/// <summary>
		/// One field per attribute, named after it. WriteTo skips a field only when it is null, so
		/// an empty string survives as an empty attribute.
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
        /// Leaves every field null. Callers fill the node through the properties afterwards, as
        /// ReadFrom does.
        /// </summary>
        public Cite()
		{
		}
						/// <summary>
						/// Parameters map one-to-one, in declaration order, onto the fields. The
						/// virtual setters are bypassed.
						/// </summary>
						public Cite(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup)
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
		}
		
		/// <summary>
		/// Virtual, yet WriteTo, Equals and GetHashCode use the fields, so an override of a getter
		/// has no effect on output, comparison or hash.
		/// </summary>
		public virtual string Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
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
				_class = value;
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
				_style = value;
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
				_title = value;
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
				_lang = value;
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
				_dir = value;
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
				_onclick = value;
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
				_ondblclick = value;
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
				_onmousedown = value;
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
				_onmouseup = value;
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
				_onmouseover = value;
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
				_onmousemove = value;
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
				_onmouseout = value;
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
				_onkeypress = value;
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
				_onkeydown = value;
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
				_onkeyup = value;
			}
		}
			
		/// <summary>
		/// Builds a plain Cite whatever the element is called. Only attributes and child nodes are
		/// consulted.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Cite result = new Cite();

			// Counts leading marker children already taken. With children [unknownAttributes,
			// decs, i] it reaches 2, and content reading starts at the third node.
			int offset = 0;
			// The attribute indexer matches by qualified name, so a prefixed attribute such as
			// x:id is not picked up. An absent attribute yields a null XmlAttribute passed to
			// GetAttributeValue.
			result.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			result.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
			result.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
			result.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
			result.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
			result.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
			result.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
			result.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
			result.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
			result.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
			result.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
			result.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
			result.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
			result.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
			result.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
			result.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);

			
			// The offset guard protects an element with no children. A whitespace or comment node
			// before the marker changes the first local name, so the marker is then not
			// recognized.
			if (offset < element.ChildNodes.Count && element.ChildNodes[offset].LocalName == "unknownAttributes")
			{
				result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[offset]);
				offset++;
			}
			
			// Checked second, so decs is found only first or right after unknownAttributes. If
			// decs comes first, a following unknownAttributes child is left for the content read.
			if (offset < element.ChildNodes.Count && element.ChildNodes[offset].LocalName == "decs")
			{
				result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[offset]);
				offset++;
			}
			
			// The remaining nodes from offset on become the children, including any marker that
			// was not matched above.
			result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, offset);
			return result;
		}

        public override void WriteTo(XmlWriter w)
        {
            // The element carries the urn:xhtml.ais namespace, while the attributes are written
            // without one, matching ReadFrom's lookups by plain name.
            w.WriteStartElement("cite", "urn:xhtml.ais");
			if (_id != null) w.WriteAttributeString("id", _id.ToString());
			if (_class != null) w.WriteAttributeString("class", _class.ToString());
			if (_style != null) w.WriteAttributeString("style", _style.ToString());
			if (_title != null) w.WriteAttributeString("title", _title.ToString());
			if (_lang != null) w.WriteAttributeString("lang", _lang.ToString());
			if (_dir != null) w.WriteAttributeString("dir", _dir.ToString());
			if (_onclick != null) w.WriteAttributeString("onclick", _onclick.ToString());
			if (_ondblclick != null) w.WriteAttributeString("ondblclick", _ondblclick.ToString());
			if (_onmousedown != null) w.WriteAttributeString("onmousedown", _onmousedown.ToString());
			if (_onmouseup != null) w.WriteAttributeString("onmouseup", _onmouseup.ToString());
			if (_onmouseover != null) w.WriteAttributeString("onmouseover", _onmouseover.ToString());
			if (_onmousemove != null) w.WriteAttributeString("onmousemove", _onmousemove.ToString());
			if (_onmouseout != null) w.WriteAttributeString("onmouseout", _onmouseout.ToString());
			if (_onkeypress != null) w.WriteAttributeString("onkeypress", _onkeypress.ToString());
			if (_onkeydown != null) w.WriteAttributeString("onkeydown", _onkeydown.ToString());
			if (_onkeyup != null) w.WriteAttributeString("onkeyup", _onkeyup.ToString());
            // These writes come after all attributes because XmlWriter allows no attribute once
            // content has started. They mirror the order ReadFrom expects.
            if (this.UnknownAttributes != null) this.UnknownAttributes.WriteTo(w);
			if (this.Decs != null) this.Decs.WriteTo(w);
			MyUtils.WriteAllTo(_BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }

		public override bool Equals(object obj)
		{
			// The short-circuit order keeps the casts from running on null or on an unrelated
			// type. Subclasses of Cite pass the type test. Content, UnknownAttributes and Decs
			// play no part, so two cite nodes with title "t" and different children compare equal.
			return obj != null && (typeof(Cite).IsAssignableFrom(obj.GetType()))
				&& MyUtils.CheckEqualObjects(_id, ((Cite)obj)._id) && MyUtils.CheckEqualObjects(_class, ((Cite)obj)._class) && MyUtils.CheckEqualObjects(_style, ((Cite)obj)._style) && MyUtils.CheckEqualObjects(_title, ((Cite)obj)._title) && MyUtils.CheckEqualObjects(_lang, ((Cite)obj)._lang) && MyUtils.CheckEqualObjects(_dir, ((Cite)obj)._dir) && MyUtils.CheckEqualObjects(_onclick, ((Cite)obj)._onclick) && MyUtils.CheckEqualObjects(_ondblclick, ((Cite)obj)._ondblclick) && MyUtils.CheckEqualObjects(_onmousedown, ((Cite)obj)._onmousedown) && MyUtils.CheckEqualObjects(_onmouseup, ((Cite)obj)._onmouseup) && MyUtils.CheckEqualObjects(_onmouseover, ((Cite)obj)._onmouseover) && MyUtils.CheckEqualObjects(_onmousemove, ((Cite)obj)._onmousemove) && MyUtils.CheckEqualObjects(_onmouseout, ((Cite)obj)._onmouseout) && MyUtils.CheckEqualObjects(_onkeypress, ((Cite)obj)._onkeypress) && MyUtils.CheckEqualObjects(_onkeydown, ((Cite)obj)._onkeydown) && MyUtils.CheckEqualObjects(_onkeyup, ((Cite)obj)._onkeyup);
		}

		/// <summary>
		/// The hash is built from the sixteen attribute fields that Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			// Arguments follow the order Equals compares the fields in. Children,
			// UnknownAttributes and Decs stay out of the hash just as they stay out of Equals.
			return MyUtils.HashOf(_id, _class, _style, _title, _lang, _dir, _onclick, _ondblclick, _onmousedown, _onmouseup, _onmouseover, _onmousemove, _onmouseout, _onkeypress, _onkeydown, _onkeyup);
		}
	}
}
