/*
 * Represents a superscript inline element as sixteen optional attribute strings, plus the
 * inherited UnknownAttributes, Decs and child elements. ReadFrom fills an instance from an
 * XmlElement, first the attributes through the setters, then child nodes at fixed positions.
 * WriteTo emits a "sup" element in the "urn:xhtml.ais" namespace, writing the parts in the order
 * ReadFrom consumes them. Equals compares only the attribute strings, and hashing is left to the
 * base class.
 */
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
	public class Superscript : BaseInlineElement
	{
		/// <summary>
		/// A null field stands for an absent attribute and is left out by WriteTo. Any non-null
		/// value, even an empty one, is written.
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
		/// All fields start null, so a freshly built instance writes as a bare "sup" element.
		/// ReadFrom begins from this constructor.
		/// </summary>
		public Superscript()
		{
		}
		
		/// <summary>
		/// The sixteen string parameters are positional and all of the same type, so a swapped
		/// pair, such as onmouseover and onmouseout, is not caught when compiling.
		/// </summary>
		public Superscript(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup)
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
		/// The accessors are virtual pass-throughs. ReadFrom goes through the setters, but WriteTo
		/// and Equals use the fields, so an overriding getter does not change what is written or
		/// compared.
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
		/// Static and marked new: it hides the base ReadFrom, and the caller picks it by naming
		/// Superscript. The element's name is not checked here. A missing attribute reaches
		/// GetAttributeValue as null, because that is what the XmlAttributeCollection indexer
		/// returns.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
		{
			Superscript result = new Superscript();
			// Position in ChildNodes of the next node to consume; it rises by one for each
			// optional node found.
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
			
			// Only index 0 can hold unknownAttributes. A whitespace text node there (LocalName
			// "#text") makes the test fail.
			if(next < element.ChildNodes.Count && element.ChildNodes[next].LocalName == "unknownAttributes")
			{
				result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[next]);
				next++;
			}
			
			// The decs test runs at the current next. Given [unknownAttributes, decs, span], next
			// ends at 2. Given [decs, span], it ends at 1. Given [span, decs], neither matches,
			// next stays 0, and decs is read along with the children.
			if(next < element.ChildNodes.Count && element.ChildNodes[next].LocalName == "decs")
			{
				result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[next]);
				next++;
			}
			
			// Whatever follows the optional nodes is read as BaseHtmlElement children, starting at
			// index next.
			result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, next);
			return result;
		}

		/// <summary>
		/// Attributes go first, since XmlWriter accepts them only before any nested content.
		/// UnknownAttributes, Decs and then the children follow, matching the positions ReadFrom
		/// checks.
		/// </summary>
		public override void WriteTo(System.Xml.XmlWriter w)
		{
			w.WriteStartElement("sup", "urn:xhtml.ais");
			// Only a null attribute is skipped. ToString on a string yields the string itself, so
			// the value is written unchanged and escaped by XmlWriter.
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
			// The children come last, after Decs, which is where ReadFrom starts reading them.
			MyUtils.WriteAllTo<BaseHtmlElement>(this._BaseHtmlElementCollection, w);
			w.WriteEndElement();

		}
		/// <summary>
		/// Matches any Superscript or subclass whose sixteen attribute strings agree under
		/// MyUtils.CheckEqualObjects. The nested UnknownAttributes, Decs and children play no part,
		/// so nodes with different content can still be equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return
			(
				obj != null
				&& typeof(Superscript).IsAssignableFrom(obj.GetType())
				&& MyUtils.CheckEqualObjects(this._id, ((Superscript)obj)._id)
				&& MyUtils.CheckEqualObjects(this._class, ((Superscript)obj)._class)
				&& MyUtils.CheckEqualObjects(this._style, ((Superscript)obj)._style)
				&& MyUtils.CheckEqualObjects(this._title, ((Superscript)obj)._title)
				&& MyUtils.CheckEqualObjects(this._lang, ((Superscript)obj)._lang)
				&& MyUtils.CheckEqualObjects(this._dir, ((Superscript)obj)._dir)
				&& MyUtils.CheckEqualObjects(this._onclick, ((Superscript)obj)._onclick)
				&& MyUtils.CheckEqualObjects(this._ondblclick, ((Superscript)obj)._ondblclick)
				&& MyUtils.CheckEqualObjects(this._onmousedown, ((Superscript)obj)._onmousedown)
				&& MyUtils.CheckEqualObjects(this._onmouseup, ((Superscript)obj)._onmouseup)
				&& MyUtils.CheckEqualObjects(this._onmouseover, ((Superscript)obj)._onmouseover)
				&& MyUtils.CheckEqualObjects(this._onmousemove, ((Superscript)obj)._onmousemove)
				&& MyUtils.CheckEqualObjects(this._onmouseout, ((Superscript)obj)._onmouseout)
				&& MyUtils.CheckEqualObjects(this._onkeypress, ((Superscript)obj)._onkeypress)
				&& MyUtils.CheckEqualObjects(this._onkeydown, ((Superscript)obj)._onkeydown)
				&& MyUtils.CheckEqualObjects(this._onkeyup, ((Superscript)obj)._onkeyup)
			)
			;
		}
		
		/// <summary>
		/// The hash comes from the base class. None of the attribute fields that Equals compares
		/// are combined here.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
	}
}
