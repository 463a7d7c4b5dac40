/*
 * Represents a teletype inline element as sixteen optional attribute strings, plus the
 * UnknownAttributes, Decs and child elements it inherits. ReadFrom turns an XmlElement into an
 * instance, taking the attributes by name, then optional child nodes at fixed positions, then the
 * remaining children. WriteTo produces a "tt" element in the "urn:xhtml.ais" namespace, writing
 * the parts in the order ReadFrom reads them. Equals compares only the attribute strings, and
 * GetHashCode defers to the base class.
 */
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
	public class Teletype : BaseInlineElement
	{
		/// <summary>
		/// Null marks an attribute as absent, and WriteTo omits it. An empty string is a present
		/// value and is written.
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
		/// Leaves every attribute null, so WriteTo would emit "tt" with no attributes. ReadFrom
		/// creates its result through this constructor.
		/// </summary>
		public Teletype()
		{
		}
		
		/// <summary>
		/// Sixteen same-typed positional parameters. Supplying them out of order, for example title
		/// before style, compiles and silently stores values in the wrong fields.
		/// </summary>
		public Teletype(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup)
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
		/// Every property is a virtual getter and setter over its field. ReadFrom writes through
		/// the setters, but WriteTo and Equals read the fields directly, so overridden getters do
		/// not affect output or equality.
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
		/// Hides the base ReadFrom, since it is static and marked new, so it runs only when called
		/// through the Teletype type. The element name is not checked. A missing attribute reaches
		/// GetAttributeValue as null, because that is what the XmlAttributeCollection indexer
		/// returns.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
		{
			Teletype result = new Teletype();
			// Counts how many leading child nodes have been consumed as optional parts.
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
			
			// unknownAttributes is looked for only as the very first child node. ChildNodes
			// includes whitespace text nodes, so leading whitespace makes this test fail.
			if(next < element.ChildNodes.Count && element.ChildNodes[next].LocalName == "unknownAttributes")
			{
				result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[next]);
				next++;
			}
			
			// For children [decs, b, i], the first test fails, this one matches at index 0, and
			// next becomes 1. For [unknownAttributes, decs, b], next ends at 2. A decs that
			// appears later is not recognised here.
			if(next < element.ChildNodes.Count && element.ChildNodes[next].LocalName == "decs")
			{
				result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[next]);
				next++;
			}
			
			// The nodes from index next to the end become the BaseHtmlElement children. In the
			// [decs, b, i] example, b and i are read.
			result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, next);
			return result;
		}

		/// <summary>
		/// Attributes are written before anything nested, because XmlWriter rejects attributes once
		/// content has started. UnknownAttributes, Decs and the children follow in the order
		/// ReadFrom expects.
		/// </summary>
		public override void WriteTo(System.Xml.XmlWriter w)
		{
			w.WriteStartElement("tt", "urn:xhtml.ais");
			// A null field produces no attribute. ToString on a string returns that same string,
			// so the text is written unchanged and escaped by XmlWriter.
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
			// UnknownAttributes comes before Decs because ReadFrom recognises it only at child
			// index 0.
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
		/// True for a Teletype or subclass instance whose sixteen attribute strings all agree under
		/// MyUtils.CheckEqualObjects. UnknownAttributes, Decs and children are ignored, so two
		/// elements that differ only in content compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return
			(
				obj != null
				&& typeof(Teletype).IsAssignableFrom(obj.GetType())
				&& MyUtils.CheckEqualObjects(this._id, ((Teletype)obj)._id)
				&& MyUtils.CheckEqualObjects(this._class, ((Teletype)obj)._class)
				&& MyUtils.CheckEqualObjects(this._style, ((Teletype)obj)._style)
				&& MyUtils.CheckEqualObjects(this._title, ((Teletype)obj)._title)
				&& MyUtils.CheckEqualObjects(this._lang, ((Teletype)obj)._lang)
				&& MyUtils.CheckEqualObjects(this._dir, ((Teletype)obj)._dir)
				&& MyUtils.CheckEqualObjects(this._onclick, ((Teletype)obj)._onclick)
				&& MyUtils.CheckEqualObjects(this._ondblclick, ((Teletype)obj)._ondblclick)
				&& MyUtils.CheckEqualObjects(this._onmousedown, ((Teletype)obj)._onmousedown)
				&& MyUtils.CheckEqualObjects(this._onmouseup, ((Teletype)obj)._onmouseup)
				&& MyUtils.CheckEqualObjects(this._onmouseover, ((Teletype)obj)._onmouseover)
				&& MyUtils.CheckEqualObjects(this._onmousemove, ((Teletype)obj)._onmousemove)
				&& MyUtils.CheckEqualObjects(this._onmouseout, ((Teletype)obj)._onmouseout)
				&& MyUtils.CheckEqualObjects(this._onkeypress, ((Teletype)obj)._onkeypress)
				&& MyUtils.CheckEqualObjects(this._onkeydown, ((Teletype)obj)._onkeydown)
				&& MyUtils.CheckEqualObjects(this._onkeyup, ((Teletype)obj)._onkeyup)
			)
			;
		}
		
		/// <summary>
		/// Returns the base class hash unchanged; the attribute strings that Equals compares are
		/// not mixed in here.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
	}
}
