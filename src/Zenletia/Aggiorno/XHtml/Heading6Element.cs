/*
 * Models an h6 heading element as seventeen optional string attributes plus child nodes held by
 * the base class, and converts it to and from XML. ReadFrom builds a node from an XmlElement in a
 * fixed order. It reads each attribute by name, then takes an optional leading unknownAttributes
 * child and an optional decs child, and hands the remaining children to MyUtils. WriteTo emits
 * those pieces in the same order under an h6 start tag, so its output has the layout ReadFrom
 * expects. Equals compares the seventeen attribute fields pairwise.
 */
using System.Xml;


namespace Zenletia.Aggiorno.XHtml {
	public class Heading6Element : BaseInlineElement
	{
        /// <summary>
        /// Each attribute field holds the raw string exactly as read or set. A null field means the
        /// attribute is absent, and WriteTo then leaves it out of the output.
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

        /// <summary>
        /// Leaves every attribute field null; ReadFrom starts from this state and fills the fields
        /// one at a time.
        /// </summary>
        public Heading6Element() {}
        /// <summary>
        /// Stores each argument unchanged in the field of the same name, and a null argument leaves
        /// that attribute out of WriteTo. Every parameter is a string, so the compiler cannot catch
        /// two arguments passed in swapped positions.
        /// </summary>
        public Heading6Element(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _align) {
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
		}
       	/// <summary>
       	/// These properties pass straight through to their fields with no checks. WriteTo and
       	/// Equals read the fields directly rather than these properties, so overriding a getter in
       	/// a subclass does not change what is written or compared.
       	/// </summary>
       	public virtual string Id {
            get { return  _id; }
        	set { _id = value; }
        }
        public virtual string Class {
            get { return  _class; }
        	set { _class = value; }
        }
        public virtual string Style {
            get { return  _style; }
        	set { _style = value; }
        }
        public virtual string Title {
            get { return  _title; }
        	set { _title = value; }
        }
        public virtual string Lang {
            get { return  _lang; }
        	set { _lang = value; }
        }
        public virtual string Dir {
            get { return  _dir; }
        	set { _dir = value; }
        }
        public virtual string Onclick {
            get { return  _onclick; }
        	set { _onclick = value; }
        }
        public virtual string Ondblclick {
            get { return  _ondblclick; }
        	set { _ondblclick = value; }
        }
        public virtual string Onmousedown {
            get { return  _onmousedown; }
        	set { _onmousedown = value; }
        }
        public virtual string Onmouseup {
            get { return  _onmouseup; }
        	set { _onmouseup = value; }
        }
        public virtual string Onmouseover {
            get { return  _onmouseover; }
        	set { _onmouseover = value; }
        }
        public virtual string Onmousemove {
            get { return  _onmousemove; }
        	set { _onmousemove = value; }
        }
        public virtual string Onmouseout {
            get { return  _onmouseout; }
        	set { _onmouseout = value; }
        }
        public virtual string Onkeypress {
            get { return  _onkeypress; }
        	set { _onkeypress = value; }
        }
        public virtual string Onkeydown {
            get { return  _onkeydown; }
        	set { _onkeydown = value; }
        }
        public virtual string Onkeyup {
            get { return  _onkeyup; }
        	set { _onkeyup = value; }
        }
        public virtual string Align {
            get { return  _align; }
        	set { _align = value; }
        }

		/// <summary>
		/// Builds a fresh node rather than filling an existing one. The child layout it accepts is:
		/// optional unknownAttributes first, optional decs second, then ordinary children.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element) {
			Heading6Element node = new Heading6Element();
			// i is a cursor into element.ChildNodes that advances past each special child
			// consumed. Everything from i onward is treated as ordinary content.
			int i=0;
			// XmlAttributeCollection's string indexer yields null for an attribute that is not
			// present, and that null is what MyUtils.GetAttributeValue receives in that case.
			node.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			node.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
			node.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
			node.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
			node.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
			node.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
			node.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
			node.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
			node.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
			node.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
			node.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
			node.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
			node.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
			node.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
			node.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
			node.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
			node.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
			// The count check stops an empty element from being indexed. ChildNodes includes text
			// and comment nodes, so a leading whitespace text node, with LocalName "#text", makes
			// this match fail.
			if (i != element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes"){
         		node.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
         		i++;
    		}
			
    		// decs is recognised only at the current cursor, after any unknownAttributes. For
    		// children [decs, unknownAttributes, ...], decs is taken at index 0, and the
    		// unknownAttributes node at index 1 falls through to the ordinary children.
    		if (i != element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs"){
         		node.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
         		i++;
    		}
    		
			// For children [unknownAttributes, decs, h, h], i is 2 here, so reading of ordinary
			// children starts at the third node.
			node.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, i);
			return node;
		}

		/// <summary>
		/// Writes attributes, then unknownAttributes, then decs, then children. This is the order
		/// ReadFrom consumes them in, and changing it would make the output read back differently.
		/// </summary>
		public override void WriteTo(XmlWriter w) {
			w.WriteStartElement("h6", "urn:xhtml.ais");
			// Each attribute is written only when its field is non-null. An empty string is still
			// written, as an attribute with an empty value. ToString on a string returns that same
			// string.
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
			if (_align != null) w.WriteAttributeString("align", _align.ToString());
			// This must follow the attribute writes, because XmlWriter only accepts attributes
			// before any child content is started.
			if (this.UnknownAttributes != null) this.UnknownAttributes.WriteTo(w);
    		if (this.Decs != null) this.Decs.WriteTo(w);
			// Writes the inherited _BaseHtmlElementCollection as the element's content before the
			// end tag closes h6.
			MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		} //WriteTo
		
		/// <summary>
		/// obj passes the type check when it is a Heading6Element or any subclass of it. The
		/// seventeen attribute fields are then compared pairwise by MyUtils.CheckEqualObjects,
		/// stopping at the first mismatch.
		/// </summary>
		public override bool Equals(object obj) {
			return obj != null &&
			typeof(Heading6Element).IsAssignableFrom(obj.GetType()) &&
			MyUtils.CheckEqualObjects(_id, ((Heading6Element)obj)._id) &&
			MyUtils.CheckEqualObjects(_class, ((Heading6Element)obj)._class) &&
			MyUtils.CheckEqualObjects(_style, ((Heading6Element)obj)._style) &&
			MyUtils.CheckEqualObjects(_title, ((Heading6Element)obj)._title) &&
			MyUtils.CheckEqualObjects(_lang, ((Heading6Element)obj)._lang) &&
			MyUtils.CheckEqualObjects(_dir, ((Heading6Element)obj)._dir) &&
			MyUtils.CheckEqualObjects(_onclick, ((Heading6Element)obj)._onclick) &&
			MyUtils.CheckEqualObjects(_ondblclick, ((Heading6Element)obj)._ondblclick) &&
			MyUtils.CheckEqualObjects(_onmousedown, ((Heading6Element)obj)._onmousedown) &&
			MyUtils.CheckEqualObjects(_onmouseup, ((Heading6Element)obj)._onmouseup) &&
			MyUtils.CheckEqualObjects(_onmouseover, ((Heading6Element)obj)._onmouseover) &&
			MyUtils.CheckEqualObjects(_onmousemove, ((Heading6Element)obj)._onmousemove) &&
			MyUtils.CheckEqualObjects(_onmouseout, ((Heading6Element)obj)._onmouseout) &&
			MyUtils.CheckEqualObjects(_onkeypress, ((Heading6Element)obj)._onkeypress) &&
			MyUtils.CheckEqualObjects(_onkeydown, ((Heading6Element)obj)._onkeydown) &&
			MyUtils.CheckEqualObjects(_onkeyup, ((Heading6Element)obj)._onkeyup) &&
			MyUtils.CheckEqualObjects(_align, ((Heading6Element)obj)._align);
		} //Equals
		
		/// <summary>
		/// Returns the base class hash code; none of the attribute fields declared in this class
		/// feed into it.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		} //GetHashCode
	} //Heading6Element



}
