/*
 * Models a select element of an XHTML tree as a node that can be built from an XmlElement and
 * written back to an XmlWriter. ReadFrom fills 24 attribute strings by name, then consumes child
 * nodes by position: an optional unknownAttributes node, then an optional decs node, then every
 * remaining child as a BaseHtmlElement. WriteTo emits the start tag with each non-null attribute,
 * then those children in the same order, under the name select in the urn:xhtml.ais namespace.
 * Equals compares the attribute strings and the child list, while GetHashCode defers to the base
 * class.
 */
namespace Zenletia.Aggiorno.XHtml
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Holds the same 16 common and event attributes as Optgroup, plus name, size, multiple,
    /// disabled, tabindex and the focus, blur and change handlers, along with a list of child
    /// elements.
    /// </summary>
    public class Select : BaseHtmlElement
    {
        
        /// <summary>
        /// Attribute fields store raw text with no parsing. Null means absent and is skipped on
        /// write, while an empty string is written as an empty attribute.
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
        /// Stored as given, with no check for uniqueness or format.
        /// </summary>
        protected string _name;
        
        /// <summary>
        /// Kept as a string, so "3" stays "3" and a non-numeric value passes through ReadFrom and
        /// WriteTo untouched.
        /// </summary>
        protected string _size;
        
        /// <summary>
        /// A text value, not a boolean, so multiple="multiple" round-trips exactly as read.
        /// </summary>
        protected string _multiple;
        
        protected string _disabled;
        
        /// <summary>
        /// A string like size: nothing converts or range-checks it, so a negative or non-numeric
        /// value is kept as is.
        /// </summary>
        protected string _tabindex;
        
        protected string _onfocus;
        
        protected string _onblur;
        
        protected string _onchange;
        
        /// <summary>
        /// Child elements in document order. Both constructors leave this list non-null, but the
        /// property setter can replace it with null.
        /// </summary>
        protected List<BaseHtmlElement> _BaseHtmlElementCollection;
        
        /// <summary>
        /// All 24 attribute fields start as null, so a new instance writes a select element with no
        /// attributes.
        /// </summary>
        public Select()
        {
            // Instantiating the Collection<> structures
            this._BaseHtmlElementCollection = new List<BaseHtmlElement>();
        }
        
        /// <summary>
        /// Parameters are assigned to the fields in declaration order. Passing null for any string
        /// leaves that attribute out of WriteTo's output.
        /// </summary>
        public Select(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _name, string _size, string _multiple, string _disabled, string _tabindex, string _onfocus, string _onblur, string _onchange, IList<BaseHtmlElement> _BaseHtmlElementCollection)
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
            this._name = _name;
            this._size = _size;
            this._multiple = _multiple;
            this._disabled = _disabled;
            this._tabindex = _tabindex;
            this._onfocus = _onfocus;
            this._onblur = _onblur;
            this._onchange = _onchange;
            // Copies the given list, so later edits to the caller's list do not affect this node.
            // A null argument makes the List constructor throw ArgumentNullException.
            this._BaseHtmlElementCollection = new List<BaseHtmlElement>(_BaseHtmlElementCollection);
        }
        
        /// <summary>
        /// The string properties only read and write their fields. WriteTo and Equals bypass them
        /// and use the fields, so overriding these virtual accessors in a subclass changes neither
        /// serialization nor equality.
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
        /// Same pass-through as the other properties. An empty or null name is accepted.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        public virtual string Size
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
            }
        }
        
        public virtual string Multiple
        {
            get
            {
                return this._multiple;
            }
            set
            {
                this._multiple = value;
            }
        }
        
        public virtual string Disabled
        {
            get
            {
                return this._disabled;
            }
            set
            {
                this._disabled = value;
            }
        }
        
        public virtual string Tabindex
        {
            get
            {
                return this._tabindex;
            }
            set
            {
                this._tabindex = value;
            }
        }
        
        public virtual string Onfocus
        {
            get
            {
                return this._onfocus;
            }
            set
            {
                this._onfocus = value;
            }
        }
        
        public virtual string Onblur
        {
            get
            {
                return this._onblur;
            }
            set
            {
                this._onblur = value;
            }
        }
        
        public virtual string Onchange
        {
            get
            {
                return this._onchange;
            }
            set
            {
                this._onchange = value;
            }
        }
        
        /// <summary>
        /// Returns the live list rather than a copy, so a caller that adds to it changes what
        /// WriteTo emits and what Equals compares.
        /// </summary>
        public virtual IList<BaseHtmlElement> BaseHtmlElement
        {
            get
            {
                return this._BaseHtmlElementCollection;
            }
            set
            {
                // Stores the reference without copying. The value must be a List<BaseHtmlElement>
                // or null; any other IList implementation throws InvalidCastException at this
                // cast.
                this._BaseHtmlElementCollection = ((List<BaseHtmlElement>)(value));
            }
        }
        
        /// <summary>
        /// Always constructs an exact Select, fills attributes by name, then reads children by
        /// position through ChildCounter. Children are matched by LocalName alone, with no
        /// namespace check.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Select instance = new Select();
            // Filling up all attributes
            int ChildCounter = 0;
            // Unqualified attribute lookups. The XmlAttributeCollection indexer gives null for a
            // missing attribute, and that is passed on to GetAttributeValue.
            instance.Id
                = MyUtils.GetAttributeValue(element.Attributes["id"]);
            instance.Class
                = MyUtils.GetAttributeValue(element.Attributes["class"]);
            instance.Style
                = MyUtils.GetAttributeValue(element.Attributes["style"]);
            instance.Title
                = MyUtils.GetAttributeValue(element.Attributes["title"]);
            instance.Lang
                = MyUtils.GetAttributeValue(element.Attributes["lang"]);
            instance.Dir
                = MyUtils.GetAttributeValue(element.Attributes["dir"]);
            instance.Onclick
                = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
            instance.Ondblclick
                = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
            instance.Onmousedown
                = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
            instance.Onmouseup
                = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
            instance.Onmouseover
                = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
            instance.Onmousemove
                = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
            instance.Onmouseout
                = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
            instance.Onkeypress
                = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
            instance.Onkeydown
                = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
            instance.Onkeyup
                = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
            // The select-specific attributes are read the same way as the common ones. Their order
            // here does not matter, since each is looked up by name.
            instance.Name
                = MyUtils.GetAttributeValue(element.Attributes["name"]);
            instance.Size
                = MyUtils.GetAttributeValue(element.Attributes["size"]);
            instance.Multiple
                = MyUtils.GetAttributeValue(element.Attributes["multiple"]);
            instance.Disabled
                = MyUtils.GetAttributeValue(element.Attributes["disabled"]);
            instance.Tabindex
                = MyUtils.GetAttributeValue(element.Attributes["tabindex"]);
            instance.Onfocus
                = MyUtils.GetAttributeValue(element.Attributes["onfocus"]);
            instance.Onblur
                = MyUtils.GetAttributeValue(element.Attributes["onblur"]);
            instance.Onchange
                = MyUtils.GetAttributeValue(element.Attributes["onchange"]);
            // Tests only position ChildCounter. Because ChildNodes includes text and comment
            // nodes, leading whitespace at index 0 stops this match and leaves that node to the
            // element list.
            if ((((ChildCounter < element.ChildNodes.Count) 
                        && (element.ChildNodes[ChildCounter].LocalName == "unknownAttributes")))) {
                instance.UnknownAttributes
                    = ((UnknownAttributes)(MyUtils.ReadSingleFrom(element.ChildNodes[ChildCounter])));
                ChildCounter = (ChildCounter + 1);
            }
            // Runs after the unknownAttributes check, so decs is recognised at index 0 or 1. With
            // [unknownAttributes, decs, option], ChildCounter ends at 2. With [option, decs],
            // neither check matches, ChildCounter stays 0, and the decs node falls to the element
            // list.
            if ((((ChildCounter < element.ChildNodes.Count) 
                        && (element.ChildNodes[ChildCounter].LocalName == "decs")))) {
                instance.Decs
                    = ((Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[ChildCounter])));
                ChildCounter = (ChildCounter + 1);
            }
            // Reads every child from ChildCounter to the end as the element list. With no children
            // at all, ChildCounter is 0 and the whole, empty child sequence is read.
            instance.BaseHtmlElement
                = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, ChildCounter);
            return instance;
        }
        
        /// <summary>
        /// Writes the start tag, then every non-null attribute, then child content, then the end
        /// tag. The attribute writes must come before any child write, because XmlWriter does not
        /// accept attributes once element content has begun.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            // The namespace is fixed here and does not depend on where the node was read from.
            w.WriteStartElement("select", "urn:xhtml.ais");
            // Each attribute is written only when its field is non-null. An empty string still
            // yields an attribute such as id="".
            if ((this._id != null)) {
                w.WriteAttributeString("id", this._id.ToString());
            }
            if ((this._class != null)) {
                w.WriteAttributeString("class", this._class.ToString());
            }
            if ((this._style != null)) {
                w.WriteAttributeString("style", this._style.ToString());
            }
            if ((this._title != null)) {
                w.WriteAttributeString("title", this._title.ToString());
            }
            if ((this._lang != null)) {
                w.WriteAttributeString("lang", this._lang.ToString());
            }
            if ((this._dir != null)) {
                w.WriteAttributeString("dir", this._dir.ToString());
            }
            if ((this._onclick != null)) {
                w.WriteAttributeString("onclick", this._onclick.ToString());
            }
            if ((this._ondblclick != null)) {
                w.WriteAttributeString("ondblclick", this._ondblclick.ToString());
            }
            if ((this._onmousedown != null)) {
                w.WriteAttributeString("onmousedown", this._onmousedown.ToString());
            }
            if ((this._onmouseup != null)) {
                w.WriteAttributeString("onmouseup", this._onmouseup.ToString());
            }
            if ((this._onmouseover != null)) {
                w.WriteAttributeString("onmouseover", this._onmouseover.ToString());
            }
            if ((this._onmousemove != null)) {
                w.WriteAttributeString("onmousemove", this._onmousemove.ToString());
            }
            if ((this._onmouseout != null)) {
                w.WriteAttributeString("onmouseout", this._onmouseout.ToString());
            }
            if ((this._onkeypress != null)) {
                w.WriteAttributeString("onkeypress", this._onkeypress.ToString());
            }
            if ((this._onkeydown != null)) {
                w.WriteAttributeString("onkeydown", this._onkeydown.ToString());
            }
            if ((this._onkeyup != null)) {
                w.WriteAttributeString("onkeyup", this._onkeyup.ToString());
            }
            // The select-specific attributes follow the common ones, so a written select lists
            // name, size, multiple, disabled, tabindex and the handlers after onkeyup.
            if ((this._name != null)) {
                w.WriteAttributeString("name", this._name.ToString());
            }
            if ((this._size != null)) {
                w.WriteAttributeString("size", this._size.ToString());
            }
            if ((this._multiple != null)) {
                w.WriteAttributeString("multiple", this._multiple.ToString());
            }
            if ((this._disabled != null)) {
                w.WriteAttributeString("disabled", this._disabled.ToString());
            }
            if ((this._tabindex != null)) {
                w.WriteAttributeString("tabindex", this._tabindex.ToString());
            }
            if ((this._onfocus != null)) {
                w.WriteAttributeString("onfocus", this._onfocus.ToString());
            }
            if ((this._onblur != null)) {
                w.WriteAttributeString("onblur", this._onblur.ToString());
            }
            if ((this._onchange != null)) {
                w.WriteAttributeString("onchange", this._onchange.ToString());
            }
            // UnknownAttributes then Decs, the same order ReadFrom checks at positions 0 and 1, so
            // the written form reads back through the same positional tests.
            if ((this.UnknownAttributes != null)) {
                this.UnknownAttributes.WriteTo(w);
            }
            if ((this.Decs != null)) {
                this.Decs.WriteTo(w);
            }
            // The child list comes last, after the two optional children, which matches the start
            // index ReadFrom uses for the list.
            MyUtils.WriteAllTo(this._BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }
        
        /// <summary>
        /// True only for a non-null Select, or a subclass of it, whose 24 attribute strings and
        /// child list all compare equal. UnknownAttributes and Decs are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The null test and the IsAssignableFrom test run first, and && short-circuits, so
            // none of the (Select) casts that follow can throw. A mismatch in any one field stops
            // the chain early.
            return (((((((((((((((((((((((((((obj != null)
                        && typeof(Select).IsAssignableFrom(obj.GetType()))
                        && MyUtils.CheckEqualObjects(this._id, ((Select)(obj))._id))
                        && MyUtils.CheckEqualObjects(this._class, ((Select)(obj))._class))
                        && MyUtils.CheckEqualObjects(this._style, ((Select)(obj))._style))
                        && MyUtils.CheckEqualObjects(this._title, ((Select)(obj))._title))
                        && MyUtils.CheckEqualObjects(this._lang, ((Select)(obj))._lang))
                        && MyUtils.CheckEqualObjects(this._dir, ((Select)(obj))._dir))
                        && MyUtils.CheckEqualObjects(this._onclick, ((Select)(obj))._onclick))
                        && MyUtils.CheckEqualObjects(this._ondblclick, ((Select)(obj))._ondblclick))
                        && MyUtils.CheckEqualObjects(this._onmousedown, ((Select)(obj))._onmousedown))
                        && MyUtils.CheckEqualObjects(this._onmouseup, ((Select)(obj))._onmouseup))
                        && MyUtils.CheckEqualObjects(this._onmouseover, ((Select)(obj))._onmouseover))
                        && MyUtils.CheckEqualObjects(this._onmousemove, ((Select)(obj))._onmousemove))
                        && MyUtils.CheckEqualObjects(this._onmouseout, ((Select)(obj))._onmouseout))
                        && MyUtils.CheckEqualObjects(this._onkeypress, ((Select)(obj))._onkeypress))
                        && MyUtils.CheckEqualObjects(this._onkeydown, ((Select)(obj))._onkeydown))
                        && MyUtils.CheckEqualObjects(this._onkeyup, ((Select)(obj))._onkeyup))
                        && MyUtils.CheckEqualObjects(this._name, ((Select)(obj))._name))
                        && MyUtils.CheckEqualObjects(this._size, ((Select)(obj))._size))
                        && MyUtils.CheckEqualObjects(this._multiple, ((Select)(obj))._multiple))
                        && MyUtils.CheckEqualObjects(this._disabled, ((Select)(obj))._disabled))
                        && MyUtils.CheckEqualObjects(this._tabindex, ((Select)(obj))._tabindex))
                        && MyUtils.CheckEqualObjects(this._onfocus, ((Select)(obj))._onfocus))
                        && MyUtils.CheckEqualObjects(this._onblur, ((Select)(obj))._onblur))
                        && MyUtils.CheckEqualObjects(this._onchange, ((Select)(obj))._onchange))
                        && MyUtils.ElementsEquals(this._BaseHtmlElementCollection, ((Select)(obj))._BaseHtmlElementCollection));
        }
        
        /// <summary>
        /// Defers to the base-class implementation.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
