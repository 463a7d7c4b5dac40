/*
 * Models an XHTML table row as a tree node, read from and written to XML in the same pattern as
 * the cell type. ReadFrom copies twenty-one named attributes into string fields, takes optional
 * unknownAttributes and decs children in that order, and hands the remaining children to
 * MyUtils.ReadManyFromChilds. WriteTo emits a tr element in urn:xhtml.ais with attributes, those
 * optional parts and the children in the same order. Unlike Th, Tr owns its child list, and its
 * Equals compares that list as well as the attributes.
 */
namespace Zenletia.Aggiorno.XHtml {
	using System;
	using System.Xml;
	using System.Collections.Generic;
	
	/// <summary>
	/// Derives straight from BaseHtmlElement rather than Flow, which is why it declares its own
	/// child list and BaseHtmlElement property. UnknownAttributes and Decs still come from the base
	/// class.
	/// </summary>
	public class Tr: BaseHtmlElement {
		
		/// <summary>
		/// The twenty-one attribute fields hold raw text with no parsing. Null means absent and is
		/// skipped by WriteTo; an empty string is still written. The row has no abbr, axis,
		/// headers, scope, rowspan, colspan, nowrap, width or height fields.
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
		
		protected string _align;
		
		protected string _char;
		
		protected string _charoff;
		
		protected string _valign;
		
		protected string _bgcolor;		
		
		/// <summary>
		/// Both constructors give this field a list. The BaseHtmlElement setter can later replace
		/// it with another instance, or with null.
		/// </summary>
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;
		
		/// <summary>
		/// Starts with an empty child list and all attributes null; ReadFrom then fills this state
		/// in step by step.
		/// </summary>
		public Tr() {
			this._BaseHtmlElementCollection = new List<BaseHtmlElement>();
		}
		
		/// <summary>
		/// Parameters follow the field order. All but the last are strings, so two swapped
		/// attribute arguments still compile and land in the wrong fields.
		/// </summary>
		public Tr(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _align, string _char, string _charoff, string _valign, string _bgcolor, IList<BaseHtmlElement> _BaseHtmlElementCollection) {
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
			this._align = _align;
			this._char = _char;
			this._charoff = _charoff;
			this._valign = _valign;
			this._bgcolor = _bgcolor;
			// Copies the items into a new List, so later changes to the caller's list do not reach
			// this row, though the elements themselves are shared. A null argument makes the List
			// constructor throw ArgumentNullException.
			this._BaseHtmlElementCollection = new List<BaseHtmlElement>(_BaseHtmlElementCollection);
		}

		/// <summary>
		/// Like the rest of the attribute properties, this is a virtual pass-through with no
		/// checks. Setting null removes the attribute from the next WriteTo.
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
		
		public virtual string Bgcolor {
			get {
				return this._bgcolor;
			}
			set {
				this._bgcolor = value;
			}
		}
		
		
		/// <summary>
		/// Unlike the constructor, this getter and setter share the list instance with the caller.
		/// Items added through the returned IList appear in this row's output and in its equality
		/// checks.
		/// </summary>
		public virtual IList<BaseHtmlElement> BaseHtmlElement {
			get {
				return this._BaseHtmlElementCollection;
			}
			set {
				// The cast requires a List<BaseHtmlElement> or a subclass of it. Any other IList
				// implementation, such as an array, throws InvalidCastException here, while null
				// passes and clears the field.
				this._BaseHtmlElementCollection = (List<BaseHtmlElement>)value;
			}
		}
		
		/// <summary>
		/// Static and new, so it hides the base ReadFrom and is chosen by the type named in the
		/// call. The element's own name is not checked against tr.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element) {
			Tr res = new Tr();
			int i=0;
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
			res.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
			res.Char = MyUtils.GetAttributeValue(element.Attributes["char"]);
			res.Charoff = MyUtils.GetAttributeValue(element.Attributes["charoff"]);
			res.Valign = MyUtils.GetAttributeValue(element.Attributes["valign"]);
			res.Bgcolor = MyUtils.GetAttributeValue(element.Attributes["bgcolor"]);
			
			// Optional parts are matched by position and LocalName only: unknownAttributes at
			// index 0, then decs right after it. For [decs, td, td], the first test fails, decs is
			// taken at index 0, and the cells are read from index 1. A decs placed before
			// unknownAttributes leaves the latter at i for the general reader.
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes") {
				res.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs") {
				res.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}
			// Whatever ReadManyFromChilds returns goes through the BaseHtmlElement setter, so it
			// must be a List<BaseHtmlElement> or the cast there throws.
			res.BaseHtmlElement = MyUtils.ReadManyFromChilds< BaseHtmlElement>(element, i);
			return res;
		}
		
		public override void WriteTo(System.Xml.XmlWriter w) {
			// Attributes are written unqualified, right after the start tag and before any
			// content, since an XmlWriter refuses attribute writes once element content has begun.
			w.WriteStartElement("tr", "urn:xhtml.ais");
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
			if (_align != null)
				w.WriteAttributeString("align", _align.ToString());			
			if (_char != null)
				w.WriteAttributeString("char", _char.ToString());			
			if (_charoff != null)
				w.WriteAttributeString("charoff", _charoff.ToString());			
			if (_valign != null)
				w.WriteAttributeString("valign", _valign.ToString());			
			if (_bgcolor != null)
				w.WriteAttributeString("bgcolor", _bgcolor.ToString());			
			// Writing unknownAttributes, then decs, then the children reproduces the order
			// ReadFrom checks, so a written row reads back into the same parts.
			if (this.UnknownAttributes != null)
				this.UnknownAttributes.WriteTo(w);
			if (this.Decs != null)
				this.Decs.WriteTo(w);
			MyUtils.WriteAllTo<BaseHtmlElement>(this._BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}
		/// <summary>
		/// Besides the twenty-one attributes, compares the child lists through
		/// MyUtils.ElementsEquals, so two rows with identical attributes but different cells are
		/// unequal. UnknownAttributes and Decs are not compared, and evaluation stops at the first
		/// mismatch.
		/// </summary>
		public override bool Equals(object obj) {
			// IsAssignableFrom accepts a Tr or any subclass. It runs before the repeated ((Tr)obj)
			// casts, so they cannot throw.
			return obj != null
			&& typeof(Tr).IsAssignableFrom(obj.GetType()) 
			&& MyUtils.CheckEqualObjects(this._id, ((Tr)obj)._id)
			&& MyUtils.CheckEqualObjects(this._class, ((Tr)obj)._class)
			&& MyUtils.CheckEqualObjects(this._style, ((Tr)obj)._style)
			&& MyUtils.CheckEqualObjects(this._title, ((Tr)obj)._title)
			&& MyUtils.CheckEqualObjects(this._lang, ((Tr)obj)._lang)
			&& MyUtils.CheckEqualObjects(this._dir, ((Tr)obj)._dir)
			&& MyUtils.CheckEqualObjects(this._onclick, ((Tr)obj)._onclick)
			&& MyUtils.CheckEqualObjects(this._ondblclick, ((Tr)obj)._ondblclick)
			&& MyUtils.CheckEqualObjects(this._onmousedown, ((Tr)obj)._onmousedown)
			&& MyUtils.CheckEqualObjects(this._onmouseup, ((Tr)obj)._onmouseup)
			&& MyUtils.CheckEqualObjects(this._onmouseover, ((Tr)obj)._onmouseover)
			&& MyUtils.CheckEqualObjects(this._onmousemove, ((Tr)obj)._onmousemove)
			&& MyUtils.CheckEqualObjects(this._onmouseout, ((Tr)obj)._onmouseout)
			&& MyUtils.CheckEqualObjects(this._onkeypress, ((Tr)obj)._onkeypress)
			&& MyUtils.CheckEqualObjects(this._onkeydown, ((Tr)obj)._onkeydown)
			&& MyUtils.CheckEqualObjects(this._onkeyup, ((Tr)obj)._onkeyup)
			&& MyUtils.CheckEqualObjects(this._align, ((Tr)obj)._align)
			&& MyUtils.CheckEqualObjects(this._char, ((Tr)obj)._char)
			&& MyUtils.CheckEqualObjects(this._charoff, ((Tr)obj)._charoff)
			&& MyUtils.CheckEqualObjects(this._valign, ((Tr)obj)._valign)
			&& MyUtils.CheckEqualObjects(this._bgcolor, ((Tr)obj)._bgcolor)
			&& MyUtils.ElementsEquals<BaseHtmlElement>(this._BaseHtmlElementCollection, ((Tr)obj)._BaseHtmlElementCollection)
			;
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}
}
