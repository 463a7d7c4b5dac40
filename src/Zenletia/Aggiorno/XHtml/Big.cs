/*
 * Represents an inline "big" element as a syntax-tree node that can be read from an XmlElement and
 * written back through an XmlWriter. ReadFrom fills sixteen string attribute fields from
 * same-named XML attributes. It then takes an optional leading unknownAttributes child and an
 * optional decs child, and hands every remaining child node to MyUtils.ReadManyFromChilds. WriteTo
 * emits those parts in the same order. The fields are shared by the properties, Equals and
 * WriteTo, and null in a field means the attribute is absent.
 */
namespace Zenletia.Aggiorno.XHtml {
	using System.Xml;
	
	public class Big : BaseInlineElement {
		/// <summary>
		/// Equality covers only the sixteen attribute strings, each compared with
		/// MyUtils.CheckEqualObjects. Child elements, UnknownAttributes and Decs take no part, so
		/// two elements with identical attributes but different content compare equal. obj may be a
		/// Big or any type derived from it.
		/// </summary>
		public override bool Equals(object obj) {
			return obj != null && typeof(Big).IsAssignableFrom(obj.GetType()) &&
				MyUtils.CheckEqualObjects(_id, ((Big)obj)._id) &&
				MyUtils.CheckEqualObjects(_class, ((Big)obj)._class) &&
				MyUtils.CheckEqualObjects(_style, ((Big)obj)._style) &&
				MyUtils.CheckEqualObjects(_title, ((Big)obj)._title) &&
				MyUtils.CheckEqualObjects(_lang, ((Big)obj)._lang) &&
				MyUtils.CheckEqualObjects(_dir, ((Big)obj)._dir) &&
				MyUtils.CheckEqualObjects(_onclick, ((Big)obj)._onclick) &&
				MyUtils.CheckEqualObjects(_ondblclick, ((Big)obj)._ondblclick) &&
				MyUtils.CheckEqualObjects(_onmousedown, ((Big)obj)._onmousedown) &&
				MyUtils.CheckEqualObjects(_onmouseup, ((Big)obj)._onmouseup) &&
				MyUtils.CheckEqualObjects(_onmouseover, ((Big)obj)._onmouseover) &&
				MyUtils.CheckEqualObjects(_onmousemove, ((Big)obj)._onmousemove) &&
				MyUtils.CheckEqualObjects(_onmouseout, ((Big)obj)._onmouseout) &&
				MyUtils.CheckEqualObjects(_onkeypress, ((Big)obj)._onkeypress) &&
				MyUtils.CheckEqualObjects(_onkeydown, ((Big)obj)._onkeydown) &&
				MyUtils.CheckEqualObjects(_onkeyup, ((Big)obj)._onkeyup);
		}

		/// <summary>
		/// The hash comes wholly from the base implementation; this override reads none of the
		/// attribute fields compared in Equals.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Writes the element as "big" in the urn:xhtml.ais namespace. Attributes must come first,
		/// because an XmlWriter accepts attributes only before any content is written to the open
		/// element.
		/// </summary>
		public override void WriteTo(XmlWriter w) {
			w.WriteStartElement("big", "urn:xhtml.ais");
			// Each attribute is written only when its field is non-null, so an unset property
			// leaves nothing in the output. Any non-null value is written unchanged, and the
			// XmlWriter escapes characters such as quotes and ampersands.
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
			// These two optional parts precede the children because ReadFrom looks for
			// unknownAttributes only at child index 0 and for decs only directly after it.
			if (this.UnknownAttributes != null)
				this.UnknownAttributes.WriteTo(w);
			if (this.Decs != null)
				this.Decs.WriteTo(w);
			MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}

		#region Ctor

		/// <summary>
		/// Leaves all sixteen attribute fields null, so WriteTo emits none of those attributes
		/// until properties are set.
		/// </summary>
		public Big() {
		}

		/// <summary>
		/// Parameters reuse the field names, so the this. qualifier is what routes each value to
		/// its field. Values are stored as given, null included.
		/// </summary>
		public Big(System.String _id, System.String _class, System.String _style, System.String _title, System.String _lang, System.String _dir, System.String _onclick, System.String _ondblclick, System.String _onmousedown, System.String _onmouseup, System.String _onmouseover, System.String _onmousemove, System.String _onmouseout, System.String _onkeypress, System.String _onkeydown, System.String _onkeyup) {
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
		#endregion Ctor

		#region ReadFrom
		/// <summary>
		/// Builds a Big without checking the element's own name or namespace. Attributes are looked
		/// up by unqualified name, and the XmlAttributeCollection indexer yields null for a missing
		/// one before MyUtils.GetAttributeValue converts it.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element) {
			Big result = new Big();
			int index = 0;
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
			// Only the very first child node can be taken as unknownAttributes, matched by
			// LocalName alone. For example, children [unknownAttributes, decs, em] move index from
			// 0 to 1 to 2, and em is then read as a child. With [decs, unknownAttributes], this
			// test fails, decs is taken, and the unknownAttributes node goes on with the children.
			if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "unknownAttributes") {
				result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index ++;
			}
			// Any other node in front, such as a text node whose LocalName is "#text", makes this
			// test fail as well, and that node is left for ReadManyFromChilds.
			if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "decs") {
				result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index ++;
			}
			// Every child node from index onward is read as a BaseHtmlElement.
			result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, index);
			return result;
		}
		#endregion ReadFrom

		/// <summary>
		/// Properties are plain pass-throughs with no validation. Equals and WriteTo read the
		/// fields directly, so an override of these virtual properties does not change what they
		/// compare or write.
		/// </summary>
		public virtual System.String Id {
			get { return _id; }
			set { this._id = value; }
		}

		public virtual System.String Class {
			get { return _class; }
			set { this._class = value; }
		}

		public virtual System.String Style {
			get { return _style; }
			set { this._style = value; }
		}

		public virtual System.String Title {
			get { return _title; }
			set { this._title = value; }
		}

		public virtual System.String Lang {
			get { return _lang; }
			set { this._lang = value; }
		}

		public virtual System.String Dir {
			get { return _dir; }
			set { this._dir = value; }
		}

		public virtual System.String Onclick {
			get { return _onclick; }
			set { this._onclick = value; }
		}

		public virtual System.String Ondblclick {
			get { return _ondblclick; }
			set { this._ondblclick = value; }
		}

		public virtual System.String Onmousedown {
			get { return _onmousedown; }
			set { this._onmousedown = value; }
		}

		public virtual System.String Onmouseup {
			get { return _onmouseup; }
			set { this._onmouseup = value; }
		}

		public virtual System.String Onmouseover {
			get { return _onmouseover; }
			set { this._onmouseover = value; }
		}

		public virtual System.String Onmousemove {
			get { return _onmousemove; }
			set { this._onmousemove = value; }
		}

		public virtual System.String Onmouseout {
			get { return _onmouseout; }
			set { this._onmouseout = value; }
		}

		public virtual System.String Onkeypress {
			get { return _onkeypress; }
			set { this._onkeypress = value; }
		}

		public virtual System.String Onkeydown {
			get { return _onkeydown; }
			set { this._onkeydown = value; }
		}

		public virtual System.String Onkeyup {
			get { return _onkeyup; }
			set { this._onkeyup = value; }
		}

		/// <summary>
		/// The backing fields are protected so derived types can reach them, and null suppresses
		/// the attribute in WriteTo.
		/// </summary>
		protected System.String _id;

		protected System.String _class;

		protected System.String _style;

		protected System.String _title;

		protected System.String _lang;

		protected System.String _dir;

		protected System.String _onclick;

		protected System.String _ondblclick;

		protected System.String _onmousedown;

		protected System.String _onmouseup;

		protected System.String _onmouseover;

		protected System.String _onmousemove;

		protected System.String _onmouseout;

		protected System.String _onkeypress;

		protected System.String _onkeydown;

		protected System.String _onkeyup;
	}
}
