/*
 * Models an XHTML table header cell as a tree node that can be read from XML and written back to
 * it. ReadFrom builds a Th from an XmlElement in three steps: it copies thirty named attributes
 * into string fields, takes optional unknownAttributes and decs child elements in that order, and
 * passes the children from that point on to MyUtils.ReadManyFromChilds. WriteTo emits the same
 * shape in the urn:xhtml.ais namespace: attributes first, then those two optional parts, then the
 * children, in the order ReadFrom expects. Equals and GetHashCode look only at the thirty
 * attribute fields.
 */
namespace Zenletia.Aggiorno.XHtml {
	using System;
	using System.Xml;
	
	/// <summary>
	/// Th declares no child list of its own. UnknownAttributes, Decs, BaseHtmlElement and
	/// _BaseHtmlElementCollection, used below, are inherited from Flow or a class above it. Only
	/// the attribute values live in this class.
	/// </summary>
	public class Th: Flow {
		
		/// <summary>
		/// Each of the thirty fields holds the raw attribute text with no parsing or checking. Null
		/// is the state WriteTo treats as absent and skips; an empty string is still written out.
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
		
		protected string _abbr;
		
		protected string _axis;
		
		protected string _headers;
		
		protected string _scope;
		
		/// <summary>
		/// Rowspan and colspan stay strings like the rest, so a value such as "2", or even "two",
		/// is stored unchanged and never checked here.
		/// </summary>
		protected string _rowspan;
		
		protected string _colspan;
		
		protected string _align;
		
		protected string _char;
		
		protected string _charoff;
		
		protected string _valign;
		
		protected string _nowrap;
		
		protected string _bgcolor;
		
		protected string _width;
		
		protected string _height;
		
		/// <summary>
		/// Leaves every attribute field null, so WriteTo on a fresh instance writes a th element
		/// with none of its own attributes.
		/// </summary>
		public Th() { }
		
		/// <summary>
		/// Assigns the thirty values by position, in the same order as the fields. Since every
		/// parameter is a string, swapping two arguments still compiles and stores each value under
		/// the wrong attribute. Children, UnknownAttributes and Decs are not set here.
		/// </summary>
		public Th(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _abbr, string _axis, string _headers, string _scope, string _rowspan, string _colspan, string _align, string _char, string _charoff, string _valign, string _nowrap, string _bgcolor, string _width, string _height) {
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
			this._abbr = _abbr;
			this._axis = _axis;
			this._headers = _headers;
			this._scope = _scope;
			this._rowspan = _rowspan;
			this._colspan = _colspan;
			this._align = _align;
			this._char = _char;
			this._charoff = _charoff;
			this._valign = _valign;
			this._nowrap = _nowrap;
			this._bgcolor = _bgcolor;
			this._width = _width;
			this._height = _height;
		}

		/// <summary>
		/// Every property in this class is a virtual pass-through to its field with no validation.
		/// Assigning null is how a caller drops that attribute from the next WriteTo, and
		/// subclasses may override any accessor.
		/// </summary>
		public virtual string Id {
			get {
				return this._id;
			}
			set {
				this._id = value;
			}
		}
		
		public virtual string Class {
			get {
				return this._class;
			}
			set {
				this._class = value;
			}
		}
		
		public virtual string Style {
			get {
				return this._style;
			}
			set {
				this._style = value;
			}
		}
		
		public virtual string Title {
			get {
				return this._title;
			}
			set {
				this._title = value;
			}
		}
		
		public virtual string Lang {
			get {
				return this._lang;
			}
			set {
				this._lang = value;
			}
		}
		
		public virtual string Dir {
			get {
				return this._dir;
			}
			set {
				this._dir = value;
			}
		}
		
		public virtual string Onclick {
			get {
				return this._onclick;
			}
			set {
				this._onclick = value;
			}
		}
		
		public virtual string Ondblclick {
			get {
				return this._ondblclick;
			}
			set {
				this._ondblclick = value;
			}
		}
		
		public virtual string Onmousedown {
			get {
				return this._onmousedown;
			}
			set {
				this._onmousedown = value;
			}
		}
		
		public virtual string Onmouseup {
			get {
				return this._onmouseup;
			}
			set {
				this._onmouseup = value;
			}
		}
		
		public virtual string Onmouseover {
			get {
				return this._onmouseover;
			}
			set {
				this._onmouseover = value;
			}
		}
		
		public virtual string Onmousemove {
			get {
				return this._onmousemove;
			}
			set {
				this._onmousemove = value;
			}
		}
		
		public virtual string Onmouseout {
			get {
				return this._onmouseout;
			}
			set {
				this._onmouseout = value;
			}
		}
		
		public virtual string Onkeypress {
			get {
				return this._onkeypress;
			}
			set {
				this._onkeypress = value;
			}
		}
		
		public virtual string Onkeydown {
			get {
				return this._onkeydown;
			}
			set {
				this._onkeydown = value;
			}
		}
		
		public virtual string Onkeyup {
			get {
				return this._onkeyup;
			}
			set {
				this._onkeyup = value;
			}
		}
		
		public virtual string Abbr {
			get {
				return this._abbr;
			}
			set {
				this._abbr = value;
			}
		}
		
		public virtual string Axis {
			get {
				return this._axis;
			}
			set {
				this._axis = value;
			}
		}
		
		public virtual string Headers {
			get {
				return this._headers;
			}
			set {
				this._headers = value;
			}
		}
		
		public virtual string Scope {
			get {
				return this._scope;
			}
			set {
				this._scope = value;
			}
		}
		
		public virtual string Rowspan {
			get {
				return this._rowspan;
			}
			set {
				this._rowspan = value;
			}
		}
		
		public virtual string Colspan {
			get {
				return this._colspan;
			}
			set {
				this._colspan = value;
			}
		}
		
		public virtual string Align {
			get {
				return this._align;
			}
			set {
				this._align = value;
			}
		}
		
		public virtual string Char {
			get {
				return this._char;
			}
			set {
				this._char = value;
			}
		}
		
		public virtual string Charoff {
			get {
				return this._charoff;
			}
			set {
				this._charoff = value;
			}
		}
		
		public virtual string Valign {
			get {
				return this._valign;
			}
			set {
				this._valign = value;
			}
		}
		
		public virtual string Nowrap {
			get {
				return this._nowrap;
			}
			set {
				this._nowrap = value;
			}
		}
		
		public virtual string Bgcolor {
			get {
				return this._bgcolor;
			}
			set {
				this._bgcolor = value;
			}
		}
		
		public virtual string Width {
			get {
				return this._width;
			}
			set {
				this._width = value;
			}
		}
		
		public virtual string Height {
			get {
				return this._height;
			}
			set {
				this._height = value;
			}
		}
		
		/// <summary>
		/// Being static and marked new, this hides the inherited ReadFrom rather than overriding
		/// it. Which version runs depends on the type named at the call site, and the element's own
		/// name is never checked against th.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element) {
			Th res = new Th();
			int i=0;
			// Attribute lookups use the XmlAttributeCollection indexer with an exact lowercase
			// name, so an attribute spelled ID or Colspan is not picked up into any field.
			res.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			res.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
			res.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
			res.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
			res.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
			res.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
			res.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
			res.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
			res.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
			res.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
			res.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
			res.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
			res.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
			res.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
			res.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
			res.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
			res.Abbr = MyUtils.GetAttributeValue(element.Attributes["abbr"]);
			res.Axis = MyUtils.GetAttributeValue(element.Attributes["axis"]);
			res.Headers = MyUtils.GetAttributeValue(element.Attributes["headers"]);
			res.Scope = MyUtils.GetAttributeValue(element.Attributes["scope"]);
			res.Rowspan = MyUtils.GetAttributeValue(element.Attributes["rowspan"]);
			res.Colspan = MyUtils.GetAttributeValue(element.Attributes["colspan"]);
			res.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
			res.Char = MyUtils.GetAttributeValue(element.Attributes["char"]);
			res.Charoff = MyUtils.GetAttributeValue(element.Attributes["charoff"]);
			res.Valign = MyUtils.GetAttributeValue(element.Attributes["valign"]);
			res.Nowrap = MyUtils.GetAttributeValue(element.Attributes["nowrap"]);
			res.Bgcolor = MyUtils.GetAttributeValue(element.Attributes["bgcolor"]);
			res.Width = MyUtils.GetAttributeValue(element.Attributes["width"]);
			res.Height = MyUtils.GetAttributeValue(element.Attributes["height"]);
			
			// The counter i walks the child nodes by position: unknownAttributes is recognised
			// only at index 0, and decs only at the index right after it. For children
			// [unknownAttributes, decs, td, td], i ends at 2. For [decs, td], decs is taken at 0
			// and i ends at 1. For [decs, unknownAttributes, td], i ends at 1 and
			// unknownAttributes is left for the general reader. Matching compares LocalName only,
			// not the namespace.
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes") {
				// The cast throws InvalidCastException if ReadSingleFrom returns a node of another
				// type for this child.
				res.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs") {
				res.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}
			// Every child from index i on, including one that failed the two checks above, is
			// passed to ReadManyFromChilds. The result replaces the inherited child collection
			// through the BaseHtmlElement setter.
			res.BaseHtmlElement = MyUtils.ReadManyFromChilds< BaseHtmlElement>(element, i);
			return res;
		}
		
		public override void WriteTo(System.Xml.XmlWriter w) {
			// Opens the element in the urn:xhtml.ais namespace. The attributes that follow are
			// written unqualified, matching the unqualified names ReadFrom looks up.
			w.WriteStartElement("th", "urn:xhtml.ais");
			// Only null suppresses an attribute; an empty string still produces id="" in the
			// output.
			if (_id != null)
				w.WriteAttributeString("id", _id.ToString());			
			if (_class != null)
				w.WriteAttributeString("class", _class.ToString());			
			if (_style != null)
				w.WriteAttributeString("style", _style.ToString());			
			if (_title != null)
				w.WriteAttributeString("title", _title.ToString());			
			if (_lang != null)
				w.WriteAttributeString("lang", _lang.ToString());			
			if (_dir != null)
				w.WriteAttributeString("dir", _dir.ToString());			
			if (_onclick != null)
				w.WriteAttributeString("onclick", _onclick.ToString());			
			if (_ondblclick != null)
				w.WriteAttributeString("ondblclick", _ondblclick.ToString());			
			if (_onmousedown != null)
				w.WriteAttributeString("onmousedown", _onmousedown.ToString());			
			if (_onmouseup != null)
				w.WriteAttributeString("onmouseup", _onmouseup.ToString());			
			if (_onmouseover != null)
				w.WriteAttributeString("onmouseover", _onmouseover.ToString());			
			if (_onmousemove != null)
				w.WriteAttributeString("onmousemove", _onmousemove.ToString());			
			if (_onmouseout != null)
				w.WriteAttributeString("onmouseout", _onmouseout.ToString());			
			if (_onkeypress != null)
				w.WriteAttributeString("onkeypress", _onkeypress.ToString());			
			if (_onkeydown != null)
				w.WriteAttributeString("onkeydown", _onkeydown.ToString());			
			if (_onkeyup != null)
				w.WriteAttributeString("onkeyup", _onkeyup.ToString());			
			if (_abbr != null)
				w.WriteAttributeString("abbr", _abbr.ToString());			
			if (_axis != null)
				w.WriteAttributeString("axis", _axis.ToString());			
			if (_headers != null)
				w.WriteAttributeString("headers", _headers.ToString());			
			if (_scope != null)
				w.WriteAttributeString("scope", _scope.ToString());			
			if (_rowspan != null)
				w.WriteAttributeString("rowspan", _rowspan.ToString());			
			if (_colspan != null)
				w.WriteAttributeString("colspan", _colspan.ToString());			
			if (_align != null)
				w.WriteAttributeString("align", _align.ToString());			
			if (_char != null)
				w.WriteAttributeString("char", _char.ToString());			
			if (_charoff != null)
				w.WriteAttributeString("charoff", _charoff.ToString());			
			if (_valign != null)
				w.WriteAttributeString("valign", _valign.ToString());			
			if (_nowrap != null)
				w.WriteAttributeString("nowrap", _nowrap.ToString());			
			if (_bgcolor != null)
				w.WriteAttributeString("bgcolor", _bgcolor.ToString());			
			if (_width != null)
				w.WriteAttributeString("width", _width.ToString());			
			if (_height != null)
				w.WriteAttributeString("height", _height.ToString());			
			// All attribute writes come before this point because an XmlWriter rejects attributes
			// once element content has started. Writing unknownAttributes, then decs, then the
			// children mirrors the order ReadFrom checks, so a written Th reads back into the same
			// parts.
			if (this.UnknownAttributes != null)
				this.UnknownAttributes.WriteTo(w);
			if (this.Decs != null)
				this.Decs.WriteTo(w);
			// Reads the inherited backing field directly rather than the virtual BaseHtmlElement
			// property, so an override of that property does not change what is written.
			MyUtils.WriteAllTo<BaseHtmlElement>(this._BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}
		/// <summary>
		/// Compares the thirty attribute fields one pair at a time through
		/// MyUtils.CheckEqualObjects and stops at the first difference. Children, UnknownAttributes
		/// and Decs are not part of the comparison, so two cells with equal attributes but
		/// different content compare equal.
		/// </summary>
		public override bool Equals(object obj) {
			// IsAssignableFrom lets obj be a Th or any subclass of it. This check runs first, so
			// the ((Th)obj) casts repeated on each later line cannot fail.
			return obj != null
			&& typeof(Th).IsAssignableFrom(obj.GetType()) 
			&& MyUtils.CheckEqualObjects(this._id, ((Th)obj)._id)
			&& MyUtils.CheckEqualObjects(this._class, ((Th)obj)._class)
			&& MyUtils.CheckEqualObjects(this._style, ((Th)obj)._style)
			&& MyUtils.CheckEqualObjects(this._title, ((Th)obj)._title)
			&& MyUtils.CheckEqualObjects(this._lang, ((Th)obj)._lang)
			&& MyUtils.CheckEqualObjects(this._dir, ((Th)obj)._dir)
			&& MyUtils.CheckEqualObjects(this._onclick, ((Th)obj)._onclick)
			&& MyUtils.CheckEqualObjects(this._ondblclick, ((Th)obj)._ondblclick)
			&& MyUtils.CheckEqualObjects(this._onmousedown, ((Th)obj)._onmousedown)
			&& MyUtils.CheckEqualObjects(this._onmouseup, ((Th)obj)._onmouseup)
			&& MyUtils.CheckEqualObjects(this._onmouseover, ((Th)obj)._onmouseover)
			&& MyUtils.CheckEqualObjects(this._onmousemove, ((Th)obj)._onmousemove)
			&& MyUtils.CheckEqualObjects(this._onmouseout, ((Th)obj)._onmouseout)
			&& MyUtils.CheckEqualObjects(this._onkeypress, ((Th)obj)._onkeypress)
			&& MyUtils.CheckEqualObjects(this._onkeydown, ((Th)obj)._onkeydown)
			&& MyUtils.CheckEqualObjects(this._onkeyup, ((Th)obj)._onkeyup)
			&& MyUtils.CheckEqualObjects(this._abbr, ((Th)obj)._abbr)
			&& MyUtils.CheckEqualObjects(this._axis, ((Th)obj)._axis)
			&& MyUtils.CheckEqualObjects(this._headers, ((Th)obj)._headers)
			&& MyUtils.CheckEqualObjects(this._scope, ((Th)obj)._scope)
			&& MyUtils.CheckEqualObjects(this._rowspan, ((Th)obj)._rowspan)
			&& MyUtils.CheckEqualObjects(this._colspan, ((Th)obj)._colspan)
			&& MyUtils.CheckEqualObjects(this._align, ((Th)obj)._align)
			&& MyUtils.CheckEqualObjects(this._char, ((Th)obj)._char)
			&& MyUtils.CheckEqualObjects(this._charoff, ((Th)obj)._charoff)
			&& MyUtils.CheckEqualObjects(this._valign, ((Th)obj)._valign)
			&& MyUtils.CheckEqualObjects(this._nowrap, ((Th)obj)._nowrap)
			&& MyUtils.CheckEqualObjects(this._bgcolor, ((Th)obj)._bgcolor)
			&& MyUtils.CheckEqualObjects(this._width, ((Th)obj)._width)
			&& MyUtils.CheckEqualObjects(this._height, ((Th)obj)._height)
			;
		}
		/// <summary>
		/// Combines the hashes of the thirty attribute fields that Equals compares.
		/// </summary>
		public override int GetHashCode() {
			return MyUtils.HashOf(_id, _class, _style, _title, _lang, _dir, _onclick, _ondblclick, _onmousedown, _onmouseup, _onmouseover, _onmousemove, _onmouseout, _onkeypress, _onkeydown, _onkeyup, _abbr, _axis, _headers, _scope, _rowspan, _colspan, _align, _char, _charoff, _valign, _nowrap, _bgcolor, _width, _height);
		}
	}
}
