/*
 * Represents an italic inline element as sixteen optional attribute strings, plus the
 * UnknownAttributes, Decs and child elements it inherits. ReadFrom builds an instance from an
 * XmlElement: it copies the attributes through the property setters, then consumes the child nodes
 * in a fixed order. WriteTo emits an "i" element in the "urn:xhtml.ais" namespace in that same
 * order, so its output can be read back by ReadFrom. Equals and GetHashCode look only at the
 * sixteen attribute strings.
 */
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
	public class Italic : BaseInlineElement
	{
		/// <summary>
		/// Each field holds the attribute text as read. Null means the attribute is absent and
		/// makes WriteTo skip it, while an empty string is still written as an empty attribute.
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
		
		public Italic()
		{
		}
		
		/// <summary>
		/// Assigns the sixteen values by position. Because every parameter is a string, passing two
		/// of them in the wrong order, for example lang and dir, compiles without complaint.
		/// </summary>
		public Italic(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup)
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
		/// These properties are plain virtual wrappers over the fields. ReadFrom assigns through
		/// them, so a subclass override runs while reading, whereas WriteTo and Equals read the
		/// fields directly and bypass any override.
		/// </summary>
		public virtual string Id
		{
			get
			{
				return this._id;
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
				return this._class;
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
				return this._style;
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
				return this._title;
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
				return this._lang;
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
				return this._dir;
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
				return this._onclick;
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
				return this._ondblclick;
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
				return this._onmousedown;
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
				return this._onmouseup;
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
				return this._onmouseover;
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
				return this._onmousemove;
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
				return this._onmouseout;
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
				return this._onkeypress;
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
				return this._onkeydown;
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
				return this._onkeyup;
			}
			set
			{
				this._onkeyup = value;
			}
		}

		/// <summary>
		/// Being static and declared new, this hides the base ReadFrom rather than overriding it,
		/// so which reader runs depends on the type name the caller uses. The
		/// XmlAttributeCollection string indexer returns null for a missing attribute, and that
		/// null is what GetAttributeValue receives.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
		{
			Italic result = new Italic();
			// Index of the first child node not yet consumed; each optional block below advances
			// it by one only when its node matches.
			int next = 0;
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
			
			// unknownAttributes is recognised only at index 0. ChildNodes also counts text and
			// whitespace nodes, so leading whitespace (LocalName "#text") makes this test fail.
			if(next < element.ChildNodes.Count && element.ChildNodes[next].LocalName == "unknownAttributes")
			{
				result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[next]);
				next++;
			}
			
			// decs must come directly after unknownAttributes, or first if that node is absent.
			// With children [unknownAttributes, decs, b], next goes 0→1→2. With [decs,
			// unknownAttributes], only decs is taken and next becomes 1, so unknownAttributes is
			// handed to the child read below.
			if(next < element.ChildNodes.Count && element.ChildNodes[next].LocalName == "decs")
			{
				result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[next]);
				next++;
			}
			
			// Every node from index next onward is read as a BaseHtmlElement child. When both
			// optional nodes were present, this starts at index 2.
			result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, next);
			return result;
		}

		/// <summary>
		/// All attribute strings are written first, because XmlWriter accepts attributes only
		/// before the element's content begins. The nested UnknownAttributes, Decs and children
		/// then follow in the order ReadFrom looks for them.
		/// </summary>
		public override void WriteTo(System.Xml.XmlWriter w)
		{
			w.WriteStartElement("i", "urn:xhtml.ais");
			// Only a null field is skipped. ToString on a string returns the same string, so the
			// value is written as is and XmlWriter escapes it.
			if(this._id != null)
			{
				w.WriteAttributeString("id", this._id.ToString());
			}
			if(this._class != null)
			{
				w.WriteAttributeString("class", this._class.ToString());
			}
			if(this._style != null)
			{
				w.WriteAttributeString("style", this._style.ToString());
			}
			if(this._title != null)
			{
				w.WriteAttributeString("title", this._title.ToString());
			}
			if(this._lang != null)
			{
				w.WriteAttributeString("lang", this._lang.ToString());
			}
			if(this._dir != null)
			{
				w.WriteAttributeString("dir", this._dir.ToString());
			}
			if(this._onclick != null)
			{
				w.WriteAttributeString("onclick", this._onclick.ToString());
			}
			if(this._ondblclick != null)
			{
				w.WriteAttributeString("ondblclick", this._ondblclick.ToString());
			}
			if(this._onmousedown != null)
			{
				w.WriteAttributeString("onmousedown", this._onmousedown.ToString());
			}
			if(this._onmouseup != null)
			{
				w.WriteAttributeString("onmouseup", this._onmouseup.ToString());
			}
			if(this._onmouseover != null)
			{
				w.WriteAttributeString("onmouseover", this._onmouseover.ToString());
			}
			if(this._onmousemove != null)
			{
				w.WriteAttributeString("onmousemove", this._onmousemove.ToString());
			}
			if(this._onmouseout != null)
			{
				w.WriteAttributeString("onmouseout", this._onmouseout.ToString());
			}
			if(this._onkeypress != null)
			{
				w.WriteAttributeString("onkeypress", this._onkeypress.ToString());
			}
			if(this._onkeydown != null)
			{
				w.WriteAttributeString("onkeydown", this._onkeydown.ToString());
			}
			if(this._onkeyup != null)
			{
				w.WriteAttributeString("onkeyup", this._onkeyup.ToString());
			}
			if(this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if(this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			MyUtils.WriteAllTo<BaseHtmlElement>(this._BaseHtmlElementCollection, w);
			w.WriteEndElement();

		}
		/// <summary>
		/// True when obj is an Italic or a subclass and all sixteen attribute strings match under
		/// MyUtils.CheckEqualObjects. UnknownAttributes, Decs and children are not compared, so two
		/// nodes with equal attributes but different content count as equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return
			(
				obj != null
				&& typeof(Italic).IsAssignableFrom(obj.GetType())
				&& MyUtils.CheckEqualObjects(this._id, ((Italic)obj)._id)
				&& MyUtils.CheckEqualObjects(this._class, ((Italic)obj)._class)
				&& MyUtils.CheckEqualObjects(this._style, ((Italic)obj)._style)
				&& MyUtils.CheckEqualObjects(this._title, ((Italic)obj)._title)
				&& MyUtils.CheckEqualObjects(this._lang, ((Italic)obj)._lang)
				&& MyUtils.CheckEqualObjects(this._dir, ((Italic)obj)._dir)
				&& MyUtils.CheckEqualObjects(this._onclick, ((Italic)obj)._onclick)
				&& MyUtils.CheckEqualObjects(this._ondblclick, ((Italic)obj)._ondblclick)
				&& MyUtils.CheckEqualObjects(this._onmousedown, ((Italic)obj)._onmousedown)
				&& MyUtils.CheckEqualObjects(this._onmouseup, ((Italic)obj)._onmouseup)
				&& MyUtils.CheckEqualObjects(this._onmouseover, ((Italic)obj)._onmouseover)
				&& MyUtils.CheckEqualObjects(this._onmousemove, ((Italic)obj)._onmousemove)
				&& MyUtils.CheckEqualObjects(this._onmouseout, ((Italic)obj)._onmouseout)
				&& MyUtils.CheckEqualObjects(this._onkeypress, ((Italic)obj)._onkeypress)
				&& MyUtils.CheckEqualObjects(this._onkeydown, ((Italic)obj)._onkeydown)
				&& MyUtils.CheckEqualObjects(this._onkeyup, ((Italic)obj)._onkeyup)
			)
			;
		}
		
		/// <summary>
		/// Hash built from the same attribute strings that Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			// Lists the fields in the same order Equals checks them. A field added to Equals must
			// be added here too, so that equal objects keep equal hashes.
			return MyUtils.HashOf(this._id, this._class, this._style, this._title, this._lang, this._dir, this._onclick, this._ondblclick, this._onmousedown, this._onmouseup, this._onmouseover, this._onmousemove, this._onmouseout, this._onkeypress, this._onkeydown, this._onkeyup);
		}
		
	}
}
