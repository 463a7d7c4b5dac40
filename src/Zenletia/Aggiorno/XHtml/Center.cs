/*
 * Represents the XHTML center element as a tree node with sixteen string attributes: id, class,
 * style, title, lang, dir and ten event handlers. ReadFrom fills these from an XmlElement, then
 * takes an optional leading unknownAttributes child, an optional decs child, and the rest as the
 * BaseHtmlElement list. WriteTo writes the attributes, then the two optional parts, then the list,
 * in the order ReadFrom reads them. Equals compares the sixteen attribute fields, while
 * GetHashCode defers to the Flow base.
 */
namespace Zenletia.Aggiorno.XHtml {
    
    
    /// <summary>
    ///Generated from - &lt;xsd:element xmlns="http://www.w3.org/2001/XMLSchema" xmlns:aggiorno="urn:built.in" xmlns:html="urn:x-zenletia:takana.html" xmlns:xhtml="urn:x-zenletia:takana.xhtml" xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:yasl="urn:x-zenletia:takana.yasl" name="center" type="xhtml:inline" xml:lang="en" xmlns="urn:x-zenletia:takana.xhtml"&gt;
    ///          &lt;xsd:complexType&gt;
    ///            &lt;xsd:complexContent&gt;
    ///              &lt;xsd:restriction base="xhtml:flow"&gt;
    ///                &lt;xsd:sequence&gt;
    ///                  &lt;xsd:element ref="xhtml:block" minOccurs="0" maxOccurs="unbounded"/&gt;
    ///                &lt;/xsd:sequence&gt;
    ///              &lt;/xsd:restriction&gt;
    ///            &lt;/xsd:complexContent&gt;
    ///          &lt;/xsd:complexType&gt;
    ///        &lt;/xsd:element&gt;.
    ///</summary>
    public class Center : Flow {
        
        /// <summary>
        /// Each field keeps one attribute's text exactly as read. Null means the attribute was
        /// absent, and WriteTo leaves it out; an empty string is kept and written.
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
        
        /// <summary>
        /// onkeyup is the last of the sixteen; unlike Blockquote, this element carries no cite
        /// field, and ReadFrom and WriteTo handle none.
        /// </summary>
        protected string _onkeyup;

        /// <summary>
        /// All attribute fields stay null, so WriteTo on a fresh instance writes no attributes of
        /// its own.
        /// </summary>
        public Center() {
        }
        
        /// <summary>
        /// Takes sixteen strings that map by position to the fields. Two arguments in the wrong
        /// order still compile, so the order here is a contract for every caller. this is needed
        /// because each parameter hides the field of the same name.
        /// </summary>
        public Center(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup) {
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
        
        /// <summary>
        /// The properties only store and return the field, with no validation. ReadFrom uses them,
        /// but WriteTo and Equals read the fields directly, so an overriding getter in a subclass
        /// does not affect those two.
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
        
        /// <summary>
        /// Reads the XML element using the given XmlElement object and creates a Center
        /// out of it.
        ///</summary>
        public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element) {
            // Any element passed in is read as a center; neither its name nor its namespace is
            // checked here.
            Center result = new Center();
            // index counts the optional leading children consumed so far and ends at 0, 1 or 2;
            // the list read begins at that position.
            int index = 0;
            // Each attribute is looked up by plain name. A missing attribute makes the indexer
            // return null, and GetAttributeValue receives that null.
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
            // Only the first child can be taken as unknownAttributes. ChildNodes includes comments
            // and text nodes, so any such node before it moves it out of this slot and into the
            // list range. The Count test keeps an element with no children from reaching the
            // LocalName lookup.
            if (((index < element.ChildNodes.Count) 
                        && (element.ChildNodes[index].LocalName == "unknownAttributes"))) {
                // The cast throws InvalidCastException when ReadSingleFrom yields a non-null
                // object of another type.
                result.UnknownAttributes = ((UnknownAttributes)(MyUtils.ReadSingleFrom(element.ChildNodes[index])));
                index = (index + 1);
            }
            // decs is looked for at the current index, 0 or 1. If decs precedes unknownAttributes,
            // decs is read here and unknownAttributes is left for the list.
            if (((index < element.ChildNodes.Count) 
                        && (element.ChildNodes[index].LocalName == "decs"))) {
                result.Decs = ((Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[index])));
                index = (index + 1);
            }
            // All remaining children, from index on, become the BaseHtmlElement list. For example,
            // [decs, div] gives index 1 and a one-item list.
            result.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, index);
            // Callers receive the node as AbstractSyntaxNode and must cast it to reach the Center
            // members.
            return result;
        }
        
        /// <summary>
        /// Writes the XML representation of this Center object.
        ///</summary>
        public override void WriteTo(System.Xml.XmlWriter w) {
            // The name and namespace written here are fixed, and ReadFrom does not compare them;
            // only attribute names and child local names must match between reading and writing.
            w.WriteStartElement("center", "urn:xhtml.ais");
            // An attribute is written only when its field is non-null. XmlWriter requires every
            // attribute before any child content, so this block must stay ahead of the child
            // writes below.
            if ((_id != null)) {
                w.WriteAttributeString("id", _id.ToString());
            }
            if ((_class != null)) {
                w.WriteAttributeString("class", _class.ToString());
            }
            if ((_style != null)) {
                w.WriteAttributeString("style", _style.ToString());
            }
            if ((_title != null)) {
                w.WriteAttributeString("title", _title.ToString());
            }
            if ((_lang != null)) {
                w.WriteAttributeString("lang", _lang.ToString());
            }
            if ((_dir != null)) {
                w.WriteAttributeString("dir", _dir.ToString());
            }
            if ((_onclick != null)) {
                w.WriteAttributeString("onclick", _onclick.ToString());
            }
            if ((_ondblclick != null)) {
                w.WriteAttributeString("ondblclick", _ondblclick.ToString());
            }
            if ((_onmousedown != null)) {
                w.WriteAttributeString("onmousedown", _onmousedown.ToString());
            }
            if ((_onmouseup != null)) {
                w.WriteAttributeString("onmouseup", _onmouseup.ToString());
            }
            if ((_onmouseover != null)) {
                w.WriteAttributeString("onmouseover", _onmouseover.ToString());
            }
            if ((_onmousemove != null)) {
                w.WriteAttributeString("onmousemove", _onmousemove.ToString());
            }
            if ((_onmouseout != null)) {
                w.WriteAttributeString("onmouseout", _onmouseout.ToString());
            }
            if ((_onkeypress != null)) {
                w.WriteAttributeString("onkeypress", _onkeypress.ToString());
            }
            if ((_onkeydown != null)) {
                w.WriteAttributeString("onkeydown", _onkeydown.ToString());
            }
            if ((_onkeyup != null)) {
                w.WriteAttributeString("onkeyup", _onkeyup.ToString());
            }
            // UnknownAttributes then Decs, both ahead of the list, mirrors the order in which
            // ReadFrom checks its first two children.
            if ((this.UnknownAttributes != null)) {
                this.UnknownAttributes.WriteTo(w);
            }
            if ((this.Decs != null)) {
                this.Decs.WriteTo(w);
            }
            MyUtils.WriteAllTo<BaseHtmlElement>(this._BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }
        
        /// <summary>
        /// Check if <paramref name="obj"></paramref> is equivalent to this Center.
        ///</summary>
        public override bool Equals(object obj) {
            // Passes for a Center or any subclass, then checks the sixteen attribute fields
            // pairwise with CheckEqualObjects, stopping at the first difference. The child list,
            // Decs and UnknownAttributes are not compared, so the same attributes around different
            // content compare equal.
            return ((((((((((((((((((obj != null) && typeof(Center).IsAssignableFrom(obj.GetType())) 
                        && MyUtils.CheckEqualObjects(this._id, ((Center)(obj))._id)) 
                        && MyUtils.CheckEqualObjects(this._class, ((Center)(obj))._class)) 
                        && MyUtils.CheckEqualObjects(this._style, ((Center)(obj))._style)) 
                        && MyUtils.CheckEqualObjects(this._title, ((Center)(obj))._title)) 
                        && MyUtils.CheckEqualObjects(this._lang, ((Center)(obj))._lang)) 
                        && MyUtils.CheckEqualObjects(this._dir, ((Center)(obj))._dir)) 
                        && MyUtils.CheckEqualObjects(this._onclick, ((Center)(obj))._onclick)) 
                        && MyUtils.CheckEqualObjects(this._ondblclick, ((Center)(obj))._ondblclick)) 
                        && MyUtils.CheckEqualObjects(this._onmousedown, ((Center)(obj))._onmousedown)) 
                        && MyUtils.CheckEqualObjects(this._onmouseup, ((Center)(obj))._onmouseup)) 
                        && MyUtils.CheckEqualObjects(this._onmouseover, ((Center)(obj))._onmouseover)) 
                        && MyUtils.CheckEqualObjects(this._onmousemove, ((Center)(obj))._onmousemove)) 
                        && MyUtils.CheckEqualObjects(this._onmouseout, ((Center)(obj))._onmouseout)) 
                        && MyUtils.CheckEqualObjects(this._onkeypress, ((Center)(obj))._onkeypress)) 
                        && MyUtils.CheckEqualObjects(this._onkeydown, ((Center)(obj))._onkeydown)) 
                        && MyUtils.CheckEqualObjects(this._onkeyup, ((Center)(obj))._onkeyup));
        }
        
        /// <summary>
        /// Uses the Flow base hash rather than the sixteen fields that Equals compares.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
