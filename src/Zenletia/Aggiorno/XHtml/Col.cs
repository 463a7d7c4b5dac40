/*
 * Col is the syntax-tree node for an XHTML col element and holds each of its 22 attributes as a
 * nullable string. ReadFrom builds a node from an XmlElement by looking up each attribute by name,
 * then picking up the optional unknownAttributes and decs children in that order. WriteTo turns
 * the node back into XML: it writes the non-null attributes first and then those two children, so
 * its output can be read again by ReadFrom. Equals and GetHashCode work on the attribute fields
 * only, and the inherited UnknownAttributes and Decs take no part in them.
 */
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Col
	/// </summary>
	public class Col : BaseHtmlElement
	{
		/// <summary>
		/// These fields hold raw attribute text, with null meaning the attribute is absent. No
		/// value is parsed or validated.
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
		/// Span and width are kept as text like the others, so a value such as "2" is never turned
		/// into a number, and ReadFrom accepts whatever text the attribute holds.
		/// </summary>
		protected string _span;
		protected string _width;
		protected string _align;
		protected string _char;
		protected string _charoff;
		protected string _valign;
		/// <summary>
		/// Empty constructor.
		/// </summary>
		public Col ()
		{
		}
		/// <summary>
		/// Full constructor. Initializes the properties.
		/// </summary>
		public Col (string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _span, string _width, string _align, string _char, string _charoff, string _valign)
		{
			// Each parameter has the same name as its field, so the this. prefix is what sends the
			// value to the field. Without it the parameter would only be assigned to itself. Null
			// arguments are stored as they are and mean the attribute is absent.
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
			this._span = _span;
			this._width = _width;
			this._align = _align;
			this._char = _char;
			this._charoff = _charoff;
			this._valign = _valign;
		}
		
		/// <summary>
		/// The properties are virtual, but WriteTo, Equals and GetHashCode read the fields
		/// directly. An overridden getter in a subclass therefore does not change what is
		/// serialised or compared.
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
		
		public virtual string Span
		{
			get
			{
				return _span;
			}
			set
			{
				this._span = value;
			}
		}
		
		public virtual string Width
		{
			get
			{
				return _width;
			}
			set
			{
				this._width = value;
			}
		}
		
		public virtual string Align
		{
			get
			{
				return _align;
			}
			set
			{
				this._align = value;
			}
		}
		
		public virtual string Char
		{
			get
			{
				return _char;
			}
			set
			{
				this._char = value;
			}
		}
		
		public virtual string Charoff
		{
			get
			{
				return _charoff;
			}
			set
			{
				this._charoff = value;
			}
		}
		
		public virtual string Valign
		{
			get
			{
				return _valign;
			}
			set
			{
				this._valign = value;
			}
		}
		
		/// <summary>
		/// Read an XmlElement into a real instance.
		/// </summary>
		public new static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
		{
			// The reading order matches Colgroup: attributes, then optional unknownAttributes,
			// then optional decs. A col has no child elements of its own, so any later children
			// are ignored.
			Col ast = new Col();
			// This index marks the next child node not yet consumed. With only unknownAttributes
			// present, the decs check runs at index 1. With neither present, both checks run at
			// index 0.
			int currentIndex = 0;

			// XmlAttributeCollection looks attributes up by qualified name and returns null when
			// none matches. A prefixed attribute such as x:id is therefore not picked up here, and
			// what a missing attribute turns into is decided by GetAttributeValue.
			ast.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			ast.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
			ast.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
			ast.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
			ast.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
			ast.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
			ast.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
			ast.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
			ast.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
			ast.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
			ast.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
			ast.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
			ast.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
			ast.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
			ast.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
			ast.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
			ast.Span = MyUtils.GetAttributeValue(element.Attributes["span"]);
			ast.Width = MyUtils.GetAttributeValue(element.Attributes["width"]);
			ast.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
			ast.Char = MyUtils.GetAttributeValue(element.Attributes["char"]);
			ast.Charoff = MyUtils.GetAttributeValue(element.Attributes["charoff"]);
			ast.Valign = MyUtils.GetAttributeValue(element.Attributes["valign"]);

			//Parse attribute 'UnknownAttributes'
			if (currentIndex < element.ChildNodes.Count && element.ChildNodes[currentIndex].LocalName == "unknownAttributes")
			{
				// Only the node at the current index is tested, so the optional children must come
				// first among the child nodes. A text or comment node in front of them makes both
				// checks fail and leaves both null. The hard cast throws InvalidCastException if
				// ReadSingleFrom returns a different node type.
				ast.UnknownAttributes = (Zenletia.Aggiorno.XHtml.UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[currentIndex]);
				// Moving the index past unknownAttributes lets the decs check look at the next
				// node. If decs comes first, it is read at index 0, and an unknownAttributes node
				// after it is never read.
				currentIndex++;
			}
			//Parse attribute 'Decs'
			if (currentIndex < element.ChildNodes.Count && element.ChildNodes[currentIndex].LocalName == "decs")
			{
				ast.Decs = (Zenletia.Aggiorno.XHtml.Decs)MyUtils.ReadSingleFrom(element.ChildNodes[currentIndex]);
				currentIndex++;
			}

			// The result is returned as the base node type, so callers cast it back to Col when
			// they need the attributes.
			return ast;
		}

		/// <summary>
		/// WriteTo writes from the backing fields, not the virtual properties, and the caller
		/// supplies a writer that is positioned where a child element may start.
		/// </summary>
		public override void WriteTo(System.Xml.XmlWriter w)
		{
			// The namespace must match the one Colgroup writes, so cols serialised inside a
			// colgroup share its namespace.
			w.WriteStartElement("col", "urn:xhtml.ais");
			
			// A null field emits nothing, while an empty string emits an empty attribute.
			if(_id != null){
				// Calling ToString on a string returns the same text. XmlWriter escapes quotes,
				// ampersands and angle brackets in the value. The attribute is written without a
				// namespace, which matches the plain-name lookup in ReadFrom.
				w.WriteAttributeString("id", _id.ToString());
			}
			if(_class != null){
				w.WriteAttributeString("class", _class.ToString());
			}
			if(_style != null){
				w.WriteAttributeString("style", _style.ToString());
			}
			if(_title != null){
				w.WriteAttributeString("title", _title.ToString());
			}
			if(_lang != null){
				w.WriteAttributeString("lang", _lang.ToString());
			}
			if(_dir != null){
				w.WriteAttributeString("dir", _dir.ToString());
			}
			if(_onclick != null){
				w.WriteAttributeString("onclick", _onclick.ToString());
			}
			if(_ondblclick != null){
				w.WriteAttributeString("ondblclick", _ondblclick.ToString());
			}
			if(_onmousedown != null){
				w.WriteAttributeString("onmousedown", _onmousedown.ToString());
			}
			if(_onmouseup != null){
				w.WriteAttributeString("onmouseup", _onmouseup.ToString());
			}
			if(_onmouseover != null){
				w.WriteAttributeString("onmouseover", _onmouseover.ToString());
			}
			if(_onmousemove != null){
				w.WriteAttributeString("onmousemove", _onmousemove.ToString());
			}
			if(_onmouseout != null){
				w.WriteAttributeString("onmouseout", _onmouseout.ToString());
			}
			if(_onkeypress != null){
				w.WriteAttributeString("onkeypress", _onkeypress.ToString());
			}
			if(_onkeydown != null){
				w.WriteAttributeString("onkeydown", _onkeydown.ToString());
			}
			if(_onkeyup != null){
				w.WriteAttributeString("onkeyup", _onkeyup.ToString());
			}
			// Span is written back exactly as it was stored, so text that was not a number
			// survives a round trip unchanged.
			if(_span != null){
				w.WriteAttributeString("span", _span.ToString());
			}
			if(_width != null){
				w.WriteAttributeString("width", _width.ToString());
			}
			if(_align != null){
				w.WriteAttributeString("align", _align.ToString());
			}
			if(_char != null){
				w.WriteAttributeString("char", _char.ToString());
			}
			if(_charoff != null){
				w.WriteAttributeString("charoff", _charoff.ToString());
			}
			if(_valign != null){
				w.WriteAttributeString("valign", _valign.ToString());
			}
			// The optional children go after the attributes and in the same order ReadFrom
			// consumes them.
			if (this.UnknownAttributes != null)
			{
				// Each child writes its own element inside the still-open col element. That is why
				// these calls must stay before WriteEndElement.
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			// When no child was written, XmlWriter closes the element in short form, for example
			// <col span="2" />.
			w.WriteEndElement();
		}

		/// <summary>
		/// Subclass instances pass the type check. UnknownAttributes and Decs are not compared, so
		/// nodes that differ only in those still count as equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The null test comes first so GetType is never called on null. After the
			// IsAssignableFrom check, the casts to Col cannot throw. A subclass instance with the
			// same attribute values compares equal from this side even if it carries extra state.
			return obj != null
				&& typeof(Col).IsAssignableFrom(obj.GetType())
				&& MyUtils.CheckEqualObjects(this._id, ((Col)obj)._id)
				&& MyUtils.CheckEqualObjects(this._class, ((Col)obj)._class)
				&& MyUtils.CheckEqualObjects(this._style, ((Col)obj)._style)
				&& MyUtils.CheckEqualObjects(this._title, ((Col)obj)._title)
				&& MyUtils.CheckEqualObjects(this._lang, ((Col)obj)._lang)
				&& MyUtils.CheckEqualObjects(this._dir, ((Col)obj)._dir)
				&& MyUtils.CheckEqualObjects(this._onclick, ((Col)obj)._onclick)
				&& MyUtils.CheckEqualObjects(this._ondblclick, ((Col)obj)._ondblclick)
				&& MyUtils.CheckEqualObjects(this._onmousedown, ((Col)obj)._onmousedown)
				&& MyUtils.CheckEqualObjects(this._onmouseup, ((Col)obj)._onmouseup)
				&& MyUtils.CheckEqualObjects(this._onmouseover, ((Col)obj)._onmouseover)
				&& MyUtils.CheckEqualObjects(this._onmousemove, ((Col)obj)._onmousemove)
				&& MyUtils.CheckEqualObjects(this._onmouseout, ((Col)obj)._onmouseout)
				&& MyUtils.CheckEqualObjects(this._onkeypress, ((Col)obj)._onkeypress)
				&& MyUtils.CheckEqualObjects(this._onkeydown, ((Col)obj)._onkeydown)
				&& MyUtils.CheckEqualObjects(this._onkeyup, ((Col)obj)._onkeyup)
				&& MyUtils.CheckEqualObjects(this._span, ((Col)obj)._span)
				&& MyUtils.CheckEqualObjects(this._width, ((Col)obj)._width)
				&& MyUtils.CheckEqualObjects(this._align, ((Col)obj)._align)
				&& MyUtils.CheckEqualObjects(this._char, ((Col)obj)._char)
				&& MyUtils.CheckEqualObjects(this._charoff, ((Col)obj)._charoff)
				&& MyUtils.CheckEqualObjects(this._valign, ((Col)obj)._valign);
		}

		/// <summary>
		/// The hash is computed from the same fields Equals compares, so equal cols hash alike.
		/// </summary>
		public override int GetHashCode()
        {
			// The fields are passed to HashOf in the same order Equals compares them, and no
			// others are added. A field added to Equals must also be added here, or equal cols
			// could hash differently.
			return MyUtils.HashOf(_id, _class, _style, _title, _lang, _dir, _onclick, _ondblclick, _onmousedown, _onmouseup, _onmouseover, _onmousemove, _onmouseout, _onkeypress, _onkeydown, _onkeyup, _span, _width, _align, _char, _charoff, _valign);
        }
}
}
