/*
 * Models a ul unordered-list element as eighteen optional string attributes and its own List of
 * ListItem children, and converts it to and from XML. ReadFrom reads the attributes by name, then
 * an optional unknownAttributes child, then an optional decs child, and treats every remaining
 * child as a ListItem. WriteTo produces the same sequence under a ul start tag, so its output has
 * the layout ReadFrom expects. Equals checks all eighteen attribute fields and then the two item
 * lists.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;


namespace Zenletia.Aggiorno.XHtml {



	public class UnorderedList : BaseHtmlElement
	{
        /// <summary>
        /// Every attribute field starts null, and WriteTo treats null as "omit this attribute". The
        /// strings are stored exactly as read, with no validation.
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
        /// _type and _compact are free-form strings. Nothing here checks them against any set of
        /// allowed values.
        /// </summary>
        protected string _type;
        protected string _compact;

		/// <summary>
		/// This holds the items that WriteTo emits and Equals compares. Depending on how it was
		/// assigned, it may be a list the caller still holds.
		/// </summary>
		protected List<ListItem> _liCollection;
        /// <summary>
        /// An empty item list lets WriteTo and Equals work on a node that has no items yet.
        /// </summary>
        public UnorderedList() {
			_liCollection = new List<ListItem>();
		}

		/// <summary>
		/// Takes a private copy of _liCollection, so the caller's list and this node do not share
		/// changes afterwards. A null argument makes the List constructor throw
		/// ArgumentNullException.
		/// </summary>
		public UnorderedList(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _type, string _compact, IList<ListItem> _liCollection) {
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
			this._type = _type;
			this._compact = _compact;
			this._liCollection = new List<ListItem>(_liCollection);
		}

		/// <summary>
		/// The properties up to Compact forward to their fields without checks. WriteTo and Equals
		/// bypass them and read the fields directly.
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

        public virtual string Type {
            get { return  _type; }
        	set { _type = value; }
        }

        public virtual string Compact {
            get { return  _compact; }
        	set { _compact = value; }
        }

		/// <summary>
		/// The getter hands out the internal list itself, so changes made through it alter this
		/// node.
		/// </summary>
		public virtual IList<ListItem> ListItems {
            get { return _liCollection; }
			// A null or List<ListItem> value is stored as-is and shared with the caller. Any other
			// IList is copied: assigning a ListItem[] of two items stores a new two-element List
			// that later writes to the array do not affect.
			set { _liCollection = (value == null || value is List<ListItem>) ? (List<ListItem>)value : new List<ListItem>(value); }
        }

		/// <summary>
		/// Returns a new node filled from element. The children it accepts are an optional
		/// unknownAttributes, then an optional decs, then the list items.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element) {
			UnorderedList node = new UnorderedList();
			// i marks where the list items begin once the special children have been skipped.
			int i=0;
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
			node.Type = MyUtils.GetAttributeValue(element.Attributes["type"]);
			node.Compact = MyUtils.GetAttributeValue(element.Attributes["compact"]);
			// Both conditions are needed: the count check keeps an element with no children from
			// being indexed, and the name check accepts unknownAttributes only as the very first
			// child node.
			if (i != element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes"){
         		node.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
         		i++;
    		}
			
    		// For children [decs, li], the first check fails and this one matches at index 0,
    		// leaving i at 1 so the items start at the second node.
    		if (i != element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs"){
         		node.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
         		i++;
    		}
    		
			// Goes through the ListItems setter, so the value returned is stored directly if it is
			// a List<ListItem>, and copied otherwise.
			node.ListItems = MyUtils.ReadManyFromChilds<ListItem>(element, i);
			return node;
		}

		/// <summary>
		/// Writes attributes, unknownAttributes, decs and items in that order, which matches how
		/// ReadFrom consumes them.
		/// </summary>
		public override void WriteTo(XmlWriter w) {
			w.WriteStartElement("ul", "urn:xhtml.ais");
			// Each attribute appears only when its field is non-null. An empty string still
			// produces an attribute with an empty value.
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
			if (_type != null) w.WriteAttributeString("type", _type.ToString());
			if (_compact != null) w.WriteAttributeString("compact", _compact.ToString());
			// This comes after all the attributes, because XmlWriter cannot accept more attributes
			// once element content has begun.
			if (this.UnknownAttributes != null) this.UnknownAttributes.WriteTo(w);
    		if (this.Decs != null) this.Decs.WriteTo(w);
			// Items are emitted in list order inside the ul element before it is closed.
			MyUtils.WriteAllTo<ListItem>(_liCollection, w);
			w.WriteEndElement();
		} //WriteTo
		
		/// <summary>
		/// obj passes the type check when it is an UnorderedList or a subclass. The eighteen
		/// attribute fields are compared with CheckEqualObjects and the item lists with
		/// ElementsEquals, and evaluation stops at the first mismatch.
		/// </summary>
		public override bool Equals(object obj) {
			return obj != null &&
			typeof(UnorderedList).IsAssignableFrom(obj.GetType()) &&
			MyUtils.CheckEqualObjects(_id, ((UnorderedList)obj)._id) &&
			MyUtils.CheckEqualObjects(_class, ((UnorderedList)obj)._class) &&
			MyUtils.CheckEqualObjects(_style, ((UnorderedList)obj)._style) &&
			MyUtils.CheckEqualObjects(_title, ((UnorderedList)obj)._title) &&
			MyUtils.CheckEqualObjects(_lang, ((UnorderedList)obj)._lang) &&
			MyUtils.CheckEqualObjects(_dir, ((UnorderedList)obj)._dir) &&
			MyUtils.CheckEqualObjects(_onclick, ((UnorderedList)obj)._onclick) &&
			MyUtils.CheckEqualObjects(_ondblclick, ((UnorderedList)obj)._ondblclick) &&
			MyUtils.CheckEqualObjects(_onmousedown, ((UnorderedList)obj)._onmousedown) &&
			MyUtils.CheckEqualObjects(_onmouseup, ((UnorderedList)obj)._onmouseup) &&
			MyUtils.CheckEqualObjects(_onmouseover, ((UnorderedList)obj)._onmouseover) &&
			MyUtils.CheckEqualObjects(_onmousemove, ((UnorderedList)obj)._onmousemove) &&
			MyUtils.CheckEqualObjects(_onmouseout, ((UnorderedList)obj)._onmouseout) &&
			MyUtils.CheckEqualObjects(_onkeypress, ((UnorderedList)obj)._onkeypress) &&
			MyUtils.CheckEqualObjects(_onkeydown, ((UnorderedList)obj)._onkeydown) &&
			MyUtils.CheckEqualObjects(_onkeyup, ((UnorderedList)obj)._onkeyup) &&
			MyUtils.CheckEqualObjects(_type, ((UnorderedList)obj)._type) &&
			MyUtils.CheckEqualObjects(_compact, ((UnorderedList)obj)._compact) &&
			MyUtils.ElementsEquals<ListItem>(_liCollection, ((UnorderedList)obj)._liCollection);
		} //Equals
		
		/// <summary>
		/// Returns the base class hash code; neither the attribute fields nor the items declared
		/// here feed into it.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		} //GetHashCode
	} //UnorderedList



}
