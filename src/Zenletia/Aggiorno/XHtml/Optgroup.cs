/*
 * Models an optgroup element of an XHTML tree as a node that can be built from an XmlElement and
 * written back to an XmlWriter. ReadFrom copies each known attribute into a string field, then
 * walks the child nodes by position: an optional unknownAttributes node, then an optional decs
 * node, then every remaining child as a BaseHtmlElement. WriteTo emits the same pieces in the same
 * order under the name optgroup in the urn:xhtml.ais namespace, and skips attributes that are
 * null. Equals compares the attribute strings and the child list, while GetHashCode defers to the
 * base class.
 */
namespace Zenletia.Aggiorno.XHtml
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Holds 18 attribute strings plus a list of child elements. A null field means the attribute
    /// is absent and is left out on write.
    /// </summary>
    public class Optgroup : BaseHtmlElement
    {
        
        /// <summary>
        /// Every attribute field keeps the raw text exactly as read or set. Nothing is parsed or
        /// validated, so an empty string stays distinct from null and is written out as an empty
        /// attribute.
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
        /// Kept as text rather than a flag, so whatever value the source carried, such as
        /// disabled="disabled", round-trips unchanged.
        /// </summary>
        protected string _disabled;
        
        protected string _label;
        
        /// <summary>
        /// Child elements in document order. Both constructors leave this list non-null, but the
        /// property setter can replace it with null.
        /// </summary>
        protected List<BaseHtmlElement> _BaseHtmlElementCollection;
        
        /// <summary>
        /// Leaves every attribute null, so a fresh instance writes a bare optgroup element with
        /// only its children.
        /// </summary>
        public Optgroup()
        {
            // Instantiating the Collection<> structures
            this._BaseHtmlElementCollection = new List<BaseHtmlElement>();
        }
        
        /// <summary>
        /// Parameters map one-to-one onto the fields in declaration order. A null string here means
        /// that attribute is omitted by WriteTo.
        /// </summary>
        public Optgroup(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _disabled, string _label, IList<BaseHtmlElement> _BaseHtmlElementCollection)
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
            this._disabled = _disabled;
            this._label = _label;
            // Copies the caller's list, so later changes to that list do not reach this node. A
            // null list makes the List constructor throw ArgumentNullException.
            this._BaseHtmlElementCollection = new List<BaseHtmlElement>(_BaseHtmlElementCollection);
        }
        
        /// <summary>
        /// This and the other string properties are plain pass-throughs. WriteTo and Equals read
        /// the fields directly, so an override of these virtual getters changes neither the written
        /// XML nor equality.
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
        
        public virtual string Label
        {
            get
            {
                return this._label;
            }
            set
            {
                this._label = value;
            }
        }
        
        /// <summary>
        /// Unlike the constructor, the setter keeps the given reference instead of copying it, so
        /// the caller and this node share one list afterwards.
        /// </summary>
        public virtual IList<BaseHtmlElement> BaseHtmlElement
        {
            get
            {
                return this._BaseHtmlElementCollection;
            }
            set
            {
                // The value must be a List<BaseHtmlElement> or null; any other IList
                // implementation throws InvalidCastException at this cast.
                this._BaseHtmlElementCollection = ((List<BaseHtmlElement>)(value));
            }
        }
        
        /// <summary>
        /// Builds the node in two passes: attributes by name first, then children by position
        /// through ChildCounter. It matches children by LocalName only and never checks their
        /// namespace.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Optgroup instance = new Optgroup();
            // Filling up all attributes
            int ChildCounter = 0;
            // Attributes are looked up by unqualified name. The XmlAttributeCollection indexer
            // yields null when the attribute is missing.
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
            instance.Disabled
                = MyUtils.GetAttributeValue(element.Attributes["disabled"]);
            instance.Label
                = MyUtils.GetAttributeValue(element.Attributes["label"]);
            // Only the child at index ChildCounter is tested. ChildNodes counts every node kind,
            // so whitespace text or a comment in front makes this check fail, and that node is
            // then left for the element list.
            if ((((ChildCounter < element.ChildNodes.Count) 
                        && (element.ChildNodes[ChildCounter].LocalName == "unknownAttributes")))) {
                instance.UnknownAttributes
                    = ((UnknownAttributes)(MyUtils.ReadSingleFrom(element.ChildNodes[ChildCounter])));
                ChildCounter = (ChildCounter + 1);
            }
            // Must follow the unknownAttributes check. With children [unknownAttributes, decs, x],
            // ChildCounter goes 0, then 1, then 2. With [decs, x], the first check fails, this one
            // matches at 0, and ChildCounter ends at 1.
            if ((((ChildCounter < element.ChildNodes.Count) 
                        && (element.ChildNodes[ChildCounter].LocalName == "decs")))) {
                instance.Decs
                    = ((Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[ChildCounter])));
                ChildCounter = (ChildCounter + 1);
            }
            // Everything from ChildCounter onward becomes the child list, so with
            // [unknownAttributes, x, y] the list is read starting at index 1.
            instance.BaseHtmlElement
                = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, ChildCounter);
            return instance;
        }
        
        /// <summary>
        /// Writes the start tag, then attributes, then child content, in that order. XmlWriter
        /// rejects attribute writes once child content has started.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            // The element is always written in this fixed namespace, whatever namespace the source
            // element had.
            w.WriteStartElement("optgroup", "urn:xhtml.ais");
            // A null test rather than an empty test: an empty id is still written as id="". The
            // same rule holds for each attribute below.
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
            if ((this._disabled != null)) {
                w.WriteAttributeString("disabled", this._disabled.ToString());
            }
            if ((this._label != null)) {
                w.WriteAttributeString("label", this._label.ToString());
            }
            // Written after all attributes and in the same order ReadFrom consumes them, so the
            // output can be read back with the same positional checks.
            if ((this.UnknownAttributes != null)) {
                this.UnknownAttributes.WriteTo(w);
            }
            if ((this.Decs != null)) {
                this.Decs.WriteTo(w);
            }
            // Children follow UnknownAttributes and Decs, matching the start index ReadFrom uses
            // for the element list.
            MyUtils.WriteAllTo(this._BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }
        
        /// <summary>
        /// Compares the 18 attribute fields and the child list. UnknownAttributes and Decs take no
        /// part in the comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The null and type checks come first, and && short-circuits, so the casts below run
            // only on an Optgroup or a subclass of it. Any instance of a subclass passes the type
            // check.
            return (((((((((((((((((((((obj != null)
                        && typeof(Optgroup).IsAssignableFrom(obj.GetType()))
                        && MyUtils.CheckEqualObjects(this._id, ((Optgroup)(obj))._id))
                        && MyUtils.CheckEqualObjects(this._class, ((Optgroup)(obj))._class))
                        && MyUtils.CheckEqualObjects(this._style, ((Optgroup)(obj))._style))
                        && MyUtils.CheckEqualObjects(this._title, ((Optgroup)(obj))._title))
                        && MyUtils.CheckEqualObjects(this._lang, ((Optgroup)(obj))._lang))
                        && MyUtils.CheckEqualObjects(this._dir, ((Optgroup)(obj))._dir))
                        && MyUtils.CheckEqualObjects(this._onclick, ((Optgroup)(obj))._onclick))
                        && MyUtils.CheckEqualObjects(this._ondblclick, ((Optgroup)(obj))._ondblclick))
                        && MyUtils.CheckEqualObjects(this._onmousedown, ((Optgroup)(obj))._onmousedown))
                        && MyUtils.CheckEqualObjects(this._onmouseup, ((Optgroup)(obj))._onmouseup))
                        && MyUtils.CheckEqualObjects(this._onmouseover, ((Optgroup)(obj))._onmouseover))
                        && MyUtils.CheckEqualObjects(this._onmousemove, ((Optgroup)(obj))._onmousemove))
                        && MyUtils.CheckEqualObjects(this._onmouseout, ((Optgroup)(obj))._onmouseout))
                        && MyUtils.CheckEqualObjects(this._onkeypress, ((Optgroup)(obj))._onkeypress))
                        && MyUtils.CheckEqualObjects(this._onkeydown, ((Optgroup)(obj))._onkeydown))
                        && MyUtils.CheckEqualObjects(this._onkeyup, ((Optgroup)(obj))._onkeyup))
                        && MyUtils.CheckEqualObjects(this._disabled, ((Optgroup)(obj))._disabled))
                        && MyUtils.CheckEqualObjects(this._label, ((Optgroup)(obj))._label))
                        && MyUtils.ElementsEquals(this._BaseHtmlElementCollection, ((Optgroup)(obj))._BaseHtmlElementCollection));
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
