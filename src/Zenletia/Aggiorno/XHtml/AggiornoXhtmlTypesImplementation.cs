/*
 * Converts menu, dir and li elements between an XmlElement tree and typed objects, and writes them
 * back out through an XmlWriter. Each class keeps every attribute as a plain string field, and its
 * static ReadFrom fills those fields by name. ReadFrom then reads the child nodes in a fixed
 * order: an optional unknownAttributes node, an optional decs node, then the content. WriteTo
 * emits the same pieces in the same order that ReadFrom expects. Menu and Dir hold their content
 * as a list of ListItem objects, while ListItem keeps its content in the BaseHtmlElement
 * collection it inherits. Equals compares the fields one at a time.
 */
using System;
using System.Xml;
namespace Zenletia.Aggiorno.XHtml {

    #region Menu
    /// <summary>
    /// Menu element: holds the common HTML attributes, the compact flag and an ordered list of
    /// ListItem children. It reads from and writes to an XML tree.
    /// </summary>
    public class Menu : BaseHtmlElement{

        #region Attributes
        /// <summary>
        /// Each attribute is kept exactly as read or set, with no parsing or validation. For
        /// example, compact, dir and the event handler texts stay as strings, and an empty string
        /// is kept as an empty string rather than turned into null.
        /// </summary>
        protected string _id ;
        protected string _class ;
        protected string _style ;
        protected string _title ;
        protected string _lang ;
        protected string _dir ;
        protected string _onclick ;
        protected string _ondblclick ;
        protected string _onmousedown ;
        protected string _onmouseup ;
        protected string _onmouseover ;
        protected string _onmousemove ;
        protected string _onmouseout ;
        protected string _onkeypress ;
        protected string _onkeydown ;
        protected string _onkeyup ;
        protected string _compact ;
        #endregion
        

        #region Child Collections declaration
        /// <summary>
        /// Holds the menu's items in document order. ReadFrom fills it from the child nodes, and
        /// WriteTo emits it after the optional nodes. The constructors never leave it null, but the
        /// Li setter accepts null, because a null passes the cast and is then stored as the list.
        /// </summary>
        protected System.Collections.Generic.List<ListItem> _liCollection;
        #endregion

        #region Constructors
        /// <summary>
        /// The item list starts empty, never null, so WriteTo and Equals can use it before any
        /// items are added.
        /// </summary>
        public Menu() {
        _liCollection = new System.Collections.Generic.List<ListItem>();
        }

        /// <summary>
        /// Takes one argument per attribute, in field order, followed by the items. Any attribute
        /// argument may be null. The parameters share the fields' names, so each assignment needs
        /// this. to reach the field. Without it, the parameter would be assigned to itself and the
        /// field would stay null.
        /// </summary>
        public Menu(
			            string _id,
			            string _class,
			            string _style,
			            string _title,
			            string _lang,
			            string _dir,
			            string _onclick,
			            string _ondblclick,
			            string _onmousedown,
			            string _onmouseup,
			            string _onmouseover,
			            string _onmousemove,
			            string _onmouseout,
			            string _onkeypress,
			            string _onkeydown,
			            string _onkeyup,
			            string _compact,
			            System.Collections.Generic.IList<ListItem>  _liCollection
			) {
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
        	this._compact = _compact;
            // Copies the given items into a new list, so later changes to the caller's list do not
            // reach this menu. A null argument makes the List constructor throw
            // ArgumentNullException.
            this._liCollection = new System.Collections.Generic.List<ListItem>(_liCollection);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Every property here passes straight through to its field. There is no trimming or
        /// checking, and null is accepted as a value.
        /// </summary>
        public virtual string  Id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }

        public virtual string  Class {
            get {
                return _class;
            }
            set {
                _class = value;
            }
        }

        public virtual string  Style {
            get {
                return _style;
            }
            set {
                _style = value;
            }
        }

        public virtual string  Title {
            get {
                return _title;
            }
            set {
                _title = value;
            }
        }

        public virtual string  Lang {
            get {
                return _lang;
            }
            set {
                _lang = value;
            }
        }

        /// <summary>
        /// Holds the text of this element's dir attribute. It has nothing to do with the Dir class
        /// declared further down.
        /// </summary>
        public virtual string  Dir {
            get {
                return _dir;
            }
            set {
                _dir = value;
            }
        }

        public virtual string  Onclick {
            get {
                return _onclick;
            }
            set {
                _onclick = value;
            }
        }

        public virtual string  Ondblclick {
            get {
                return _ondblclick;
            }
            set {
                _ondblclick = value;
            }
        }

        public virtual string  Onmousedown {
            get {
                return _onmousedown;
            }
            set {
                _onmousedown = value;
            }
        }

        public virtual string  Onmouseup {
            get {
                return _onmouseup;
            }
            set {
                _onmouseup = value;
            }
        }

        public virtual string  Onmouseover {
            get {
                return _onmouseover;
            }
            set {
                _onmouseover = value;
            }
        }

        public virtual string  Onmousemove {
            get {
                return _onmousemove;
            }
            set {
                _onmousemove = value;
            }
        }

        public virtual string  Onmouseout {
            get {
                return _onmouseout;
            }
            set {
                _onmouseout = value;
            }
        }

        public virtual string  Onkeypress {
            get {
                return _onkeypress;
            }
            set {
                _onkeypress = value;
            }
        }

        public virtual string  Onkeydown {
            get {
                return _onkeydown;
            }
            set {
                _onkeydown = value;
            }
        }

        public virtual string  Onkeyup {
            get {
                return _onkeyup;
            }
            set {
                _onkeyup = value;
            }
        }

        /// <summary>
        /// Kept as text, not as a bool. Null leaves the attribute out, and any other string, even
        /// an empty one, is written as given.
        /// </summary>
        public virtual string  Compact {
            get {
                return _compact;
            }
            set {
                _compact = value;
            }
        }

        public virtual System.Collections.Generic.IList<ListItem> Li {
            // Returns the live internal list. Items added through it show up in WriteTo and
            // Equals.
            get {
                return _liCollection;
            }
            set {
                // The value must really be a List<ListItem>. Any other IList<ListItem> passes the
                // compiler but throws InvalidCastException here. The list is stored as it is, not
                // copied.
                _liCollection = (System.Collections.Generic.List<ListItem>)value;
            }
        }
        #endregion

        /// <summary>
        /// Builds a Menu from an element. Each attribute is looked up by its exact lowercase name.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element){
            // Starts from the parameterless constructor, so the item list exists before the
            // children are read. element must not be null, because the first attribute lookup
            // dereferences it and would throw NullReferenceException.
            Menu result = new Menu();
            // Counts the leading child nodes used up by the optional nodes. The list items are
            // read starting at this position.
            int index = 0;
            // The string indexer of XmlAttributeCollection returns null when no attribute has that
            // exact qualified name. That null is what GetAttributeValue receives for every absent
            // attribute, including one written as ID or with a prefix.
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
            result.Compact = MyUtils.GetAttributeValue(element.Attributes["compact"]);
            // The optional children must appear in this order and at the very start: an
            // "unknownAttributes" node first, then a "decs" node. Each check looks only at the
            // current index, so a "decs" node placed before "unknownAttributes" leaves
            // "unknownAttributes" unread. Every node left over, from index onward, is then read as
            // a list item.
            if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "unknownAttributes") { result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]); index++; }
            // ChildNodes lists every node, including text, whitespace and comments, and those
            // nodes have local names such as #text or #whitespace. If one comes first, neither
            // check matches, index stays 0, and that node is passed on with the rest. Only
            // LocalName is compared, so a node with this name in any namespace matches. If
            // ReadSingleFrom returns a non-null object of another type, the cast throws
            // InvalidCastException.
            if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "decs") { result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]); index++; }
            // Children are read from index onward. With both optional nodes present, index is 2
            // here, so only the third child and later become list items. With neither present,
            // every child counts.
            result.Li = MyUtils.ReadManyFromChilds<ListItem>(element, index);
            // Example: with children unknownAttributes, li, li, the first check moves index to 1.
            // The decs check then sees li and leaves index at 1, so the list gets two items.
            // Assigning through Li works only if ReadManyFromChilds returns a List<ListItem>,
            // because the setter casts to that type. The result is typed as AbstractSyntaxNode, so
            // callers cast it back to Menu.
            return result;
        }

        /// <summary>
        /// Writes one complete menu element, from start tag to end tag, so the writer ends at the
        /// depth where it started. The writer must be at a point where a new element may begin.
        /// </summary>
        public override void WriteTo(XmlWriter w) {
            // Writes the element in the "urn:xhtml.ais" namespace, which is not the standard XHTML
            // namespace.
            w.WriteStartElement("menu", "urn:xhtml.ais");
            // A null field means the attribute was absent, so it is left out. An empty string is
            // still written, as an empty attribute.
            if (this._id != null) { w.WriteAttributeString("id",_id.ToString()); }
            // Attributes come out in field order, not in the order they had in the source element.
            // XmlWriter accepts attributes only while the start tag is still open. So these lines
            // must stay ahead of anything that writes child content, or the writer throws
            // InvalidOperationException.
            if (this._class != null) { w.WriteAttributeString("class",_class.ToString()); }
            if (this._style != null) { w.WriteAttributeString("style",_style.ToString()); }
            if (this._title != null) { w.WriteAttributeString("title",_title.ToString()); }
            if (this._lang != null) { w.WriteAttributeString("lang",_lang.ToString()); }
            if (this._dir != null) { w.WriteAttributeString("dir",_dir.ToString()); }
            // Calling ToString on a string returns that same string, so each value is written as
            // stored. XmlWriter escapes characters such as quotes, ampersands and angle brackets
            // in attribute values itself.
            if (this._onclick != null) { w.WriteAttributeString("onclick",_onclick.ToString()); }
            if (this._ondblclick != null) { w.WriteAttributeString("ondblclick",_ondblclick.ToString()); }
            if (this._onmousedown != null) { w.WriteAttributeString("onmousedown",_onmousedown.ToString()); }
            if (this._onmouseup != null) { w.WriteAttributeString("onmouseup",_onmouseup.ToString()); }
            if (this._onmouseover != null) { w.WriteAttributeString("onmouseover",_onmouseover.ToString()); }
            if (this._onmousemove != null) { w.WriteAttributeString("onmousemove",_onmousemove.ToString()); }
            if (this._onmouseout != null) { w.WriteAttributeString("onmouseout",_onmouseout.ToString()); }
            if (this._onkeypress != null) { w.WriteAttributeString("onkeypress",_onkeypress.ToString()); }
            if (this._onkeydown != null) { w.WriteAttributeString("onkeydown",_onkeydown.ToString()); }
            if (this._onkeyup != null) { w.WriteAttributeString("onkeyup",_onkeyup.ToString()); }
            if (this._compact != null) { w.WriteAttributeString("compact",_compact.ToString()); }
            // These are written right after the attributes and before the items, in the same order
            // ReadFrom expects. Keep the two methods in step, or a written element will not read
            // back the same.
            if (this.UnknownAttributes != null) { this.UnknownAttributes.WriteTo(w); }
            if (this.Decs != null) { this.Decs.WriteTo(w); }
            // Items come last, matching ReadFrom, which treats every child after the optional
            // nodes as an item.
            MyUtils.WriteAllTo<ListItem>(_liCollection,w);
            // If nothing was written inside the element, XmlWriter closes it as a self-closing
            // empty tag.
            w.WriteEndElement();
        }

        /// <summary>
        /// A Menu and a Dir with identical attributes and items are never equal, because neither
        /// class derives from the other and the type test fails. The &amp;&amp; chain stops at the
        /// first field that differs. The casts after the type test cannot throw. The final true
        /// closes the chain and does not change the result.
        /// </summary>
        public override bool Equals(object obj) {
            // IsAssignableFrom also accepts instances of subclasses of Menu. Only the fields
            // checked here take part; other members of the base class are not compared.
            return obj != null && typeof(Menu).IsAssignableFrom(obj.GetType()) &&
            MyUtils.CheckEqualObjects(_id, ((Menu)obj)._id) &&
            MyUtils.CheckEqualObjects(_class, ((Menu)obj)._class) &&
            MyUtils.CheckEqualObjects(_style, ((Menu)obj)._style) &&
            MyUtils.CheckEqualObjects(_title, ((Menu)obj)._title) &&
            MyUtils.CheckEqualObjects(_lang, ((Menu)obj)._lang) &&
            MyUtils.CheckEqualObjects(_dir, ((Menu)obj)._dir) &&
            MyUtils.CheckEqualObjects(_onclick, ((Menu)obj)._onclick) &&
            MyUtils.CheckEqualObjects(_ondblclick, ((Menu)obj)._ondblclick) &&
            MyUtils.CheckEqualObjects(_onmousedown, ((Menu)obj)._onmousedown) &&
            MyUtils.CheckEqualObjects(_onmouseup, ((Menu)obj)._onmouseup) &&
            MyUtils.CheckEqualObjects(_onmouseover, ((Menu)obj)._onmouseover) &&
            MyUtils.CheckEqualObjects(_onmousemove, ((Menu)obj)._onmousemove) &&
            MyUtils.CheckEqualObjects(_onmouseout, ((Menu)obj)._onmouseout) &&
            MyUtils.CheckEqualObjects(_onkeypress, ((Menu)obj)._onkeypress) &&
            MyUtils.CheckEqualObjects(_onkeydown, ((Menu)obj)._onkeydown) &&
            MyUtils.CheckEqualObjects(_onkeyup, ((Menu)obj)._onkeyup) &&
            MyUtils.CheckEqualObjects(_compact, ((Menu)obj)._compact) &&
            MyUtils.ElementsEquals<ListItem>(_liCollection, ((Menu)obj)._liCollection) &&
            true;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
    #endregion

    #region Dir
    /// <summary>
    /// Dir element: holds the same attributes and ListItem children as Menu, and is written under
    /// the element name "dir".
    /// </summary>
    public class Dir : BaseHtmlElement{

        #region Attributes
        /// <summary>
        /// The same raw-text fields as Menu. C# does not allow a member to share its enclosing
        /// type's name, so Dir has no Dir property. Code outside Dir and its subclasses can set the
        /// dir attribute only through the full constructor or ReadFrom.
        /// </summary>
        protected string _id ;
        protected string _class ;
        protected string _style ;
        protected string _title ;
        protected string _lang ;
        protected string _dir ;
        protected string _onclick ;
        protected string _ondblclick ;
        protected string _onmousedown ;
        protected string _onmouseup ;
        protected string _onmouseover ;
        protected string _onmousemove ;
        protected string _onmouseout ;
        protected string _onkeypress ;
        protected string _onkeydown ;
        protected string _onkeyup ;
        protected string _compact ;
        #endregion
        

        #region Child Collections declaration
        /// <summary>
        /// Items in document order. The constructors never leave this null, but the Li setter
        /// stores whatever it is given, null included.
        /// </summary>
        protected System.Collections.Generic.List<ListItem> _liCollection;
        #endregion

        #region Constructors
        /// <summary>
        /// The item list starts empty, never null.
        /// </summary>
        public Dir() {
        _liCollection = new System.Collections.Generic.List<ListItem>();
        }

        /// <summary>
        /// Arguments follow the field order, and all may be null except the item list. Passing _dir
        /// here is the only way for outside code to give a new Dir its dir attribute, apart from
        /// ReadFrom. Here too, this. is what separates each field from its same-named parameter.
        /// </summary>
        public Dir(
			            string _id,
			            string _class,
			            string _style,
			            string _title,
			            string _lang,
			            string _dir,
			            string _onclick,
			            string _ondblclick,
			            string _onmousedown,
			            string _onmouseup,
			            string _onmouseover,
			            string _onmousemove,
			            string _onmouseout,
			            string _onkeypress,
			            string _onkeydown,
			            string _onkeyup,
			            string _compact,
			            System.Collections.Generic.IList<ListItem>  _liCollection
			) {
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
        	this._compact = _compact;
            // Copies the items into a new list, so the caller's list is not shared. A null
            // argument throws ArgumentNullException.
            this._liCollection = new System.Collections.Generic.List<ListItem>(_liCollection);
        }
        #endregion

        #region Properties

        public virtual string  Id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }

        public virtual string  Class {
            get {
                return _class;
            }
            set {
                _class = value;
            }
        }

        public virtual string  Style {
            get {
                return _style;
            }
            set {
                _style = value;
            }
        }

        public virtual string  Title {
            get {
                return _title;
            }
            set {
                _title = value;
            }
        }

        public virtual string  Lang {
            get {
                return _lang;
            }
            set {
                _lang = value;
            }
        }

        public virtual string  Onclick {
            get {
                return _onclick;
            }
            set {
                _onclick = value;
            }
        }

        public virtual string  Ondblclick {
            get {
                return _ondblclick;
            }
            set {
                _ondblclick = value;
            }
        }

        public virtual string  Onmousedown {
            get {
                return _onmousedown;
            }
            set {
                _onmousedown = value;
            }
        }

        public virtual string  Onmouseup {
            get {
                return _onmouseup;
            }
            set {
                _onmouseup = value;
            }
        }

        public virtual string  Onmouseover {
            get {
                return _onmouseover;
            }
            set {
                _onmouseover = value;
            }
        }

        public virtual string  Onmousemove {
            get {
                return _onmousemove;
            }
            set {
                _onmousemove = value;
            }
        }

        public virtual string  Onmouseout {
            get {
                return _onmouseout;
            }
            set {
                _onmouseout = value;
            }
        }

        public virtual string  Onkeypress {
            get {
                return _onkeypress;
            }
            set {
                _onkeypress = value;
            }
        }

        public virtual string  Onkeydown {
            get {
                return _onkeydown;
            }
            set {
                _onkeydown = value;
            }
        }

        public virtual string  Onkeyup {
            get {
                return _onkeyup;
            }
            set {
                _onkeyup = value;
            }
        }

        public virtual string  Compact {
            get {
                return _compact;
            }
            set {
                _compact = value;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy. Adding or removing items through it changes what
        /// WriteTo writes and what Equals compares.
        /// </summary>
        public virtual System.Collections.Generic.IList<ListItem> Li {
            get {
                return _liCollection;
            }
            set {
                // The value must be a List<ListItem>. Any other IList<ListItem> throws
                // InvalidCastException here. The list is stored without copying.
                _liCollection = (System.Collections.Generic.List<ListItem>)value;
            }
        }
        #endregion

        /// <summary>
        /// Builds a Dir from an element. Attributes are looked up by their exact lowercase names.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element){
            // element must not be null, because the first attribute lookup would throw
            // NullReferenceException.
            Dir result = new Dir();
            int index = 0;
            result.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
            result.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
            result.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
            result.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
            result.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
            // Sets the field directly, because there is no Dir property to go through. ReadFrom is
            // a member of Dir, so it may write the protected field.
            result._dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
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
            result.Compact = MyUtils.GetAttributeValue(element.Attributes["compact"]);
            // Same ordering rule as in Menu: "unknownAttributes" first, then "decs", both before
            // the items.
            if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "unknownAttributes") { result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]); index++; }
            // Example: with children decs, unknownAttributes, li, the first check fails at index
            // 0. The decs check then matches, and index becomes 1. Both the unknownAttributes node
            // and the li node are then handed to the item reader.
            if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "decs") { result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]); index++; }
            result.Li = MyUtils.ReadManyFromChilds<ListItem>(element, index);
            // Typed as AbstractSyntaxNode, so callers cast it back to Dir to use its properties.
            return result;
        }

        /// <summary>
        /// Writes the element as "dir" in the "urn:xhtml.ais" namespace. Attributes that are null
        /// are left out.
        /// </summary>
        public override void WriteTo(XmlWriter w) {
            // If urn:xhtml.ais is not already in scope, XmlWriter declares it as the default
            // namespace on this element. Nested elements in the same namespace then need no new
            // declaration.
            w.WriteStartElement("dir", "urn:xhtml.ais");
            if (this._id != null) { w.WriteAttributeString("id",_id.ToString()); }
            if (this._class != null) { w.WriteAttributeString("class",_class.ToString()); }
            if (this._style != null) { w.WriteAttributeString("style",_style.ToString()); }
            if (this._title != null) { w.WriteAttributeString("title",_title.ToString()); }
            if (this._lang != null) { w.WriteAttributeString("lang",_lang.ToString()); }
            // The dir attribute is written straight from the field, since that field is its only
            // storage.
            if (this._dir != null) { w.WriteAttributeString("dir",_dir.ToString()); }
            if (this._onclick != null) { w.WriteAttributeString("onclick",_onclick.ToString()); }
            if (this._ondblclick != null) { w.WriteAttributeString("ondblclick",_ondblclick.ToString()); }
            if (this._onmousedown != null) { w.WriteAttributeString("onmousedown",_onmousedown.ToString()); }
            if (this._onmouseup != null) { w.WriteAttributeString("onmouseup",_onmouseup.ToString()); }
            if (this._onmouseover != null) { w.WriteAttributeString("onmouseover",_onmouseover.ToString()); }
            if (this._onmousemove != null) { w.WriteAttributeString("onmousemove",_onmousemove.ToString()); }
            if (this._onmouseout != null) { w.WriteAttributeString("onmouseout",_onmouseout.ToString()); }
            if (this._onkeypress != null) { w.WriteAttributeString("onkeypress",_onkeypress.ToString()); }
            if (this._onkeydown != null) { w.WriteAttributeString("onkeydown",_onkeydown.ToString()); }
            if (this._onkeyup != null) { w.WriteAttributeString("onkeyup",_onkeyup.ToString()); }
            if (this._compact != null) { w.WriteAttributeString("compact",_compact.ToString()); }
            // All the attribute lines above must stay ahead of this call. XmlWriter takes no
            // attributes once child content has been written.
            if (this.UnknownAttributes != null) { this.UnknownAttributes.WriteTo(w); }
            if (this.Decs != null) { this.Decs.WriteTo(w); }
            // Items come last, so a Dir written here reads back with the optional nodes first, as
            // ReadFrom expects.
            MyUtils.WriteAllTo<ListItem>(_liCollection,w);
            w.WriteEndElement();
        }

        /// <summary>
        /// A Dir is never equal to a Menu with the same content, because Menu is not assignable to
        /// Dir. Comparison stops at the first field that differs. The trailing true does not change
        /// the result.
        /// </summary>
        public override bool Equals(object obj) {
            // Instances of subclasses of Dir also pass this type test.
            return obj != null && typeof(Dir).IsAssignableFrom(obj.GetType()) &&
            MyUtils.CheckEqualObjects(_id, ((Dir)obj)._id) &&
            MyUtils.CheckEqualObjects(_class, ((Dir)obj)._class) &&
            MyUtils.CheckEqualObjects(_style, ((Dir)obj)._style) &&
            MyUtils.CheckEqualObjects(_title, ((Dir)obj)._title) &&
            MyUtils.CheckEqualObjects(_lang, ((Dir)obj)._lang) &&
            MyUtils.CheckEqualObjects(_dir, ((Dir)obj)._dir) &&
            MyUtils.CheckEqualObjects(_onclick, ((Dir)obj)._onclick) &&
            MyUtils.CheckEqualObjects(_ondblclick, ((Dir)obj)._ondblclick) &&
            MyUtils.CheckEqualObjects(_onmousedown, ((Dir)obj)._onmousedown) &&
            MyUtils.CheckEqualObjects(_onmouseup, ((Dir)obj)._onmouseup) &&
            MyUtils.CheckEqualObjects(_onmouseover, ((Dir)obj)._onmouseover) &&
            MyUtils.CheckEqualObjects(_onmousemove, ((Dir)obj)._onmousemove) &&
            MyUtils.CheckEqualObjects(_onmouseout, ((Dir)obj)._onmouseout) &&
            MyUtils.CheckEqualObjects(_onkeypress, ((Dir)obj)._onkeypress) &&
            MyUtils.CheckEqualObjects(_onkeydown, ((Dir)obj)._onkeydown) &&
            MyUtils.CheckEqualObjects(_onkeyup, ((Dir)obj)._onkeyup) &&
            MyUtils.CheckEqualObjects(_compact, ((Dir)obj)._compact) &&
            MyUtils.ElementsEquals<ListItem>(_liCollection, ((Dir)obj)._liCollection) &&
            true;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
    #endregion

    #region ListItem
    /// <summary>
    /// List item element: holds the common attributes plus type and value. Its content is kept in
    /// the BaseHtmlElement collection it inherits.
    /// </summary>
    public class ListItem : Flow{

        #region Attributes
        /// <summary>
        /// type and value are kept as raw text like the other attributes. Nothing checks them
        /// against a list style or a number.
        /// </summary>
        protected string _id ;
        protected string _class ;
        protected string _style ;
        protected string _title ;
        protected string _lang ;
        protected string _dir ;
        protected string _onclick ;
        protected string _ondblclick ;
        protected string _onmousedown ;
        protected string _onmouseup ;
        protected string _onmouseover ;
        protected string _onmousemove ;
        protected string _onmouseout ;
        protected string _onkeypress ;
        protected string _onkeydown ;
        protected string _onkeyup ;
        protected string _type ;
        protected string _value ;
        #endregion
        #region Constructors
        /// <summary>
        /// Leaves every attribute null, so a new item writes no attributes. Its content collection
        /// comes from the base classes.
        /// </summary>
        public ListItem() {
        }

        /// <summary>
        /// Takes the attributes only. Content has to be added afterwards through the inherited
        /// BaseHtmlElement member.
        /// </summary>
        public ListItem(
			            string _id,
			            string _class,
			            string _style,
			            string _title,
			            string _lang,
			            string _dir,
			            string _onclick,
			            string _ondblclick,
			            string _onmousedown,
			            string _onmouseup,
			            string _onmouseover,
			            string _onmousemove,
			            string _onmouseout,
			            string _onkeypress,
			            string _onkeydown,
			            string _onkeyup,
			            string _type,
			            string _value
			) {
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
        	this._value = _value;
        }
        #endregion

        #region Properties

        /// <summary>
        /// These properties pass straight through to the fields and accept null, which leaves the
        /// attribute out when written.
        /// </summary>
        public virtual string  Id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }

        public virtual string  Class {
            get {
                return _class;
            }
            set {
                _class = value;
            }
        }

        public virtual string  Style {
            get {
                return _style;
            }
            set {
                _style = value;
            }
        }

        public virtual string  Title {
            get {
                return _title;
            }
            set {
                _title = value;
            }
        }

        public virtual string  Lang {
            get {
                return _lang;
            }
            set {
                _lang = value;
            }
        }

        public virtual string  Dir {
            get {
                return _dir;
            }
            set {
                _dir = value;
            }
        }

        public virtual string  Onclick {
            get {
                return _onclick;
            }
            set {
                _onclick = value;
            }
        }

        public virtual string  Ondblclick {
            get {
                return _ondblclick;
            }
            set {
                _ondblclick = value;
            }
        }

        public virtual string  Onmousedown {
            get {
                return _onmousedown;
            }
            set {
                _onmousedown = value;
            }
        }

        public virtual string  Onmouseup {
            get {
                return _onmouseup;
            }
            set {
                _onmouseup = value;
            }
        }

        public virtual string  Onmouseover {
            get {
                return _onmouseover;
            }
            set {
                _onmouseover = value;
            }
        }

        public virtual string  Onmousemove {
            get {
                return _onmousemove;
            }
            set {
                _onmousemove = value;
            }
        }

        public virtual string  Onmouseout {
            get {
                return _onmouseout;
            }
            set {
                _onmouseout = value;
            }
        }

        public virtual string  Onkeypress {
            get {
                return _onkeypress;
            }
            set {
                _onkeypress = value;
            }
        }

        public virtual string  Onkeydown {
            get {
                return _onkeydown;
            }
            set {
                _onkeydown = value;
            }
        }

        public virtual string  Onkeyup {
            get {
                return _onkeyup;
            }
            set {
                _onkeyup = value;
            }
        }

        /// <summary>
        /// Holds the text of the type attribute, written back unchanged. Null leaves it out.
        /// </summary>
        public virtual string  Type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }

        /// <summary>
        /// Holds the text of the value attribute. No number is parsed, so a value like "3" stays a
        /// string.
        /// </summary>
        public virtual string  Value {
            get {
                return _value;
            }
            set {
                _value = value;
            }
        }
        #endregion

        /// <summary>
        /// "new" hides the ReadFrom inherited from Flow. Calls made through the Flow type do not
        /// reach this method.
        /// </summary>
        public static new AbstractSyntaxNode ReadFrom(XmlElement element){
            // element must not be null, because the first attribute lookup would throw
            // NullReferenceException. The item starts with every field unset before the lookups
            // below.
            ListItem result = new ListItem();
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
            result.Type = MyUtils.GetAttributeValue(element.Attributes["type"]);
            result.Value = MyUtils.GetAttributeValue(element.Attributes["value"]);
            // Same ordering rule as in the other elements: "unknownAttributes" first, then "decs".
            // Every child after them goes into the BaseHtmlElement collection.
            if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "unknownAttributes") { result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]); index++; }
            // Example: with children decs, then a text node, then another element, the first check
            // fails and decs moves index to 1. The text node and the element both go to the
            // content reader, which decides how each maps to a BaseHtmlElement.
            if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "decs") { result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]); index++; }
            // A list item can hold any BaseHtmlElement as content, so its children are read
            // through the general base type rather than a single element type.
            result.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element,index);
            // Typed as AbstractSyntaxNode, so callers cast it back to ListItem.
            return result;
        }

        /// <summary>
        /// Writes the item as "li" in the "urn:xhtml.ais" namespace. Attributes that are null are
        /// left out.
        /// </summary>
        public override void WriteTo(XmlWriter w) {
            // Same namespace as menu and dir. When this li is written inside one of them, the
            // namespace is already in scope and is not declared again.
            w.WriteStartElement("li", "urn:xhtml.ais");
            if (this._id != null) { w.WriteAttributeString("id",_id.ToString()); }
            if (this._class != null) { w.WriteAttributeString("class",_class.ToString()); }
            if (this._style != null) { w.WriteAttributeString("style",_style.ToString()); }
            if (this._title != null) { w.WriteAttributeString("title",_title.ToString()); }
            if (this._lang != null) { w.WriteAttributeString("lang",_lang.ToString()); }
            if (this._dir != null) { w.WriteAttributeString("dir",_dir.ToString()); }
            if (this._onclick != null) { w.WriteAttributeString("onclick",_onclick.ToString()); }
            if (this._ondblclick != null) { w.WriteAttributeString("ondblclick",_ondblclick.ToString()); }
            if (this._onmousedown != null) { w.WriteAttributeString("onmousedown",_onmousedown.ToString()); }
            if (this._onmouseup != null) { w.WriteAttributeString("onmouseup",_onmouseup.ToString()); }
            if (this._onmouseover != null) { w.WriteAttributeString("onmouseover",_onmouseover.ToString()); }
            if (this._onmousemove != null) { w.WriteAttributeString("onmousemove",_onmousemove.ToString()); }
            if (this._onmouseout != null) { w.WriteAttributeString("onmouseout",_onmouseout.ToString()); }
            if (this._onkeypress != null) { w.WriteAttributeString("onkeypress",_onkeypress.ToString()); }
            if (this._onkeydown != null) { w.WriteAttributeString("onkeydown",_onkeydown.ToString()); }
            if (this._onkeyup != null) { w.WriteAttributeString("onkeyup",_onkeyup.ToString()); }
            // type and value come after the common attributes, following field order. Like the
            // others, they must be written before any child content.
            if (this._type != null) { w.WriteAttributeString("type",_type.ToString()); }
            if (this._value != null) { w.WriteAttributeString("value",_value.ToString()); }
            if (this.UnknownAttributes != null) { this.UnknownAttributes.WriteTo(w); }
            if (this.Decs != null) { this.Decs.WriteTo(w); }
            // The children are written after UnknownAttributes and Decs, so ReadFrom finds the
            // optional nodes first.
            MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection,w);
            // Closes the li element, or writes it as a self-closing empty tag if it has no
            // content.
            w.WriteEndElement();
        }

        /// <summary>
        /// Two items with the same attributes but different content inside count as equal, because
        /// the inherited collection is not part of this chain. Comparison stops at the first field
        /// that differs.
        /// </summary>
        public override bool Equals(object obj) {
            // Instances of subclasses of ListItem also pass this type test. Only the attribute
            // fields listed here are compared.
            return obj != null && typeof(ListItem).IsAssignableFrom(obj.GetType()) &&
            MyUtils.CheckEqualObjects(_id, ((ListItem)obj)._id) &&
            MyUtils.CheckEqualObjects(_class, ((ListItem)obj)._class) &&
            MyUtils.CheckEqualObjects(_style, ((ListItem)obj)._style) &&
            MyUtils.CheckEqualObjects(_title, ((ListItem)obj)._title) &&
            MyUtils.CheckEqualObjects(_lang, ((ListItem)obj)._lang) &&
            MyUtils.CheckEqualObjects(_dir, ((ListItem)obj)._dir) &&
            MyUtils.CheckEqualObjects(_onclick, ((ListItem)obj)._onclick) &&
            MyUtils.CheckEqualObjects(_ondblclick, ((ListItem)obj)._ondblclick) &&
            MyUtils.CheckEqualObjects(_onmousedown, ((ListItem)obj)._onmousedown) &&
            MyUtils.CheckEqualObjects(_onmouseup, ((ListItem)obj)._onmouseup) &&
            MyUtils.CheckEqualObjects(_onmouseover, ((ListItem)obj)._onmouseover) &&
            MyUtils.CheckEqualObjects(_onmousemove, ((ListItem)obj)._onmousemove) &&
            MyUtils.CheckEqualObjects(_onmouseout, ((ListItem)obj)._onmouseout) &&
            MyUtils.CheckEqualObjects(_onkeypress, ((ListItem)obj)._onkeypress) &&
            MyUtils.CheckEqualObjects(_onkeydown, ((ListItem)obj)._onkeydown) &&
            MyUtils.CheckEqualObjects(_onkeyup, ((ListItem)obj)._onkeyup) &&
            MyUtils.CheckEqualObjects(_type, ((ListItem)obj)._type) &&
            MyUtils.CheckEqualObjects(_value, ((ListItem)obj)._value) &&
            true;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
    #endregion
}
