/*
 * Models an ol ordered-list element as nineteen optional string attributes and its own List of
 * ListItem children, and converts it to and from XML. ReadFrom walks an XmlElement in a fixed
 * order. It reads attributes by name, then an optional unknownAttributes child, then an optional
 * decs child, then every remaining child as a ListItem. WriteTo emits the same parts in the same
 * order under an ol start tag. Equals compares all nineteen attribute fields and then the item
 * lists element by element.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;


namespace Zenletia.Aggiorno.XHtml {



	public class OrderedList : BaseHtmlElement
	{
        /// <summary>
        /// Each attribute field stays null until it is set. WriteTo skips null fields, so null is
        /// how an attribute is marked as absent.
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
        /// _type, _compact and _start are kept as raw strings with no parsing. A start value such
        /// as "3" is neither checked nor converted to a number, and is written back exactly as
        /// stored.
        /// </summary>
        protected string _type;
        protected string _compact;
        protected string _start;

		/// <summary>
		/// This is the list that WriteTo serialises and Equals compares. The ListItems setter
		/// stores the caller's instance rather than a copy, so later changes to that list show up
		/// in this node.
		/// </summary>
		protected List<ListItem> _liCollection;
        /// <summary>
        /// Starts with an empty item list so WriteTo and Equals have a list to work with before any
        /// items are added. The attribute fields stay null.
        /// </summary>
        public OrderedList() {
			_liCollection = new List<ListItem>();
		}

		/// <summary>
		/// Copies _liCollection into a new List, so later edits to the caller's list do not reach
		/// this node. A null argument makes the List constructor throw ArgumentNullException.
		/// </summary>
		public OrderedList(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _type, string _compact, string _start, IList<ListItem> _liCollection) {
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
			this._start = _start;
			this._liCollection = new List<ListItem>(_liCollection);
		}

		/// <summary>
		/// The properties up to Start are plain pass-throughs to their fields. WriteTo and Equals
		/// read the fields directly, so a subclass overriding these getters does not change what is
		/// written or compared.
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

        public virtual string Start {
            get { return  _start; }
        	set { _start = value; }
        }

		/// <summary>
		/// The getter returns the live internal list, so adding to it changes this node.
		/// </summary>
		public virtual IList<ListItem> ListItems {
            get { return _liCollection; }
			// The value must be a List<ListItem> or null. Any other IList implementation, such as
			// a ListItem[] array, fails the cast with InvalidCastException. A List is stored by
			// reference and is not copied.
			set { _liCollection = (List<ListItem>)value; }
        }

		/// <summary>
		/// Creates a new node and fills it from element. The child layout it accepts is an optional
		/// unknownAttributes, then an optional decs, then the list items.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element) {
			OrderedList node = new OrderedList();
			// i counts the special children consumed so far, and list items are read from this
			// index on.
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
			node.Start = MyUtils.GetAttributeValue(element.Attributes["start"]);
			// The count guard keeps an empty element from being indexed. Only a first child named
			// unknownAttributes qualifies, and a leading whitespace text node (LocalName "#text")
			// makes the check fail.
			if (i != element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes"){
         		node.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
         		i++;
    		}
			
    		// For children [unknownAttributes, decs, li, li], both checks match and i ends at 2.
    		// For children [li, li], neither matches and i stays 0.
    		if (i != element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs"){
         		node.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
         		i++;
    		}
    		
			// Assigning through ListItems applies the setter's cast, so the value returned here
			// has to be a List<ListItem> or null.
			node.ListItems = MyUtils.ReadManyFromChilds<ListItem>(element, i);
			return node;
		}

		/// <summary>
		/// The write order mirrors ReadFrom: attributes, then unknownAttributes, then decs, then
		/// items. A different order would place the special children where ReadFrom does not look
		/// for them.
		/// </summary>
		public override void WriteTo(XmlWriter w) {
			w.WriteStartElement("ol", "urn:xhtml.ais");
			// An attribute is written only when its field is non-null, so an empty string still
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
			if (_start != null) w.WriteAttributeString("start", _start.ToString());
			// This sits after every attribute write, because XmlWriter accepts no further
			// attributes once child content has begun.
			if (this.UnknownAttributes != null) this.UnknownAttributes.WriteTo(w);
    		if (this.Decs != null) this.Decs.WriteTo(w);
			// Items are written in list order, so their order survives a write followed by a read.
			MyUtils.WriteAllTo<ListItem>(_liCollection, w);
			w.WriteEndElement();
		} //WriteTo
		
		/// <summary>
		/// obj passes the type check when it is an OrderedList or a subclass. The nineteen
		/// attribute fields are compared pairwise by CheckEqualObjects, and the item lists by
		/// MyUtils.ElementsEquals; evaluation stops at the first mismatch.
		/// </summary>
		public override bool Equals(object obj) {
			return obj != null &&
			typeof(OrderedList).IsAssignableFrom(obj.GetType()) &&
			MyUtils.CheckEqualObjects(_id, ((OrderedList)obj)._id) &&
			MyUtils.CheckEqualObjects(_class, ((OrderedList)obj)._class) &&
			MyUtils.CheckEqualObjects(_style, ((OrderedList)obj)._style) &&
			MyUtils.CheckEqualObjects(_title, ((OrderedList)obj)._title) &&
			MyUtils.CheckEqualObjects(_lang, ((OrderedList)obj)._lang) &&
			MyUtils.CheckEqualObjects(_dir, ((OrderedList)obj)._dir) &&
			MyUtils.CheckEqualObjects(_onclick, ((OrderedList)obj)._onclick) &&
			MyUtils.CheckEqualObjects(_ondblclick, ((OrderedList)obj)._ondblclick) &&
			MyUtils.CheckEqualObjects(_onmousedown, ((OrderedList)obj)._onmousedown) &&
			MyUtils.CheckEqualObjects(_onmouseup, ((OrderedList)obj)._onmouseup) &&
			MyUtils.CheckEqualObjects(_onmouseover, ((OrderedList)obj)._onmouseover) &&
			MyUtils.CheckEqualObjects(_onmousemove, ((OrderedList)obj)._onmousemove) &&
			MyUtils.CheckEqualObjects(_onmouseout, ((OrderedList)obj)._onmouseout) &&
			MyUtils.CheckEqualObjects(_onkeypress, ((OrderedList)obj)._onkeypress) &&
			MyUtils.CheckEqualObjects(_onkeydown, ((OrderedList)obj)._onkeydown) &&
			MyUtils.CheckEqualObjects(_onkeyup, ((OrderedList)obj)._onkeyup) &&
			MyUtils.CheckEqualObjects(_type, ((OrderedList)obj)._type) &&
			MyUtils.CheckEqualObjects(_compact, ((OrderedList)obj)._compact) &&
			MyUtils.CheckEqualObjects(_start, ((OrderedList)obj)._start) &&
			MyUtils.ElementsEquals<ListItem>(_liCollection, ((OrderedList)obj)._liCollection);
		} //Equals
		
		/// <summary>
		/// Returns the base class hash code; none of this class's attribute fields or items feed
		/// into it.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		} //GetHashCode
	} //OrderedList



}
