/*
 * Models the XHTML ins element as a tree node carrying eighteen string attributes: the shared id,
 * class, style, title, lang and dir, ten event handlers, plus cite and datetime. ReadFrom copies
 * these from an XmlElement, then consumes an optional unknownAttributes child, an optional decs
 * child and every remaining child into the BaseHtmlElement list. WriteTo produces attributes, the
 * two optional parts and the list in that same order. Equals compares only the eighteen attribute
 * fields, and GetHashCode defers to the Flow base.
 */
namespace Zenletia.Aggiorno.XHtml {
    
    
    /// <summary>
    ///Generated from - &lt;xsd:element xmlns="http://www.w3.org/2001/XMLSchema" xmlns:aggiorno="urn:built.in" xmlns:html="urn:x-zenletia:takana.html" xmlns:xhtml="urn:x-zenletia:takana.xhtml" xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:yasl="urn:x-zenletia:takana.yasl" name="ins" type="xhtml:inline" xml:lang="en" xmlns="urn:x-zenletia:takana.xhtml"&gt;
    ///				&lt;xsd:complexType&gt;
    ///					&lt;xsd:complexContent&gt;
    ///						&lt;xsd:restriction base="xhtml:flow"&gt;
    ///							&lt;xsd:attribute name="cite" type="xhtml:URI" use="optional"/&gt;
    ///							&lt;xsd:attribute name="datetime" type="xhtml:Datetime" use="optional"/&gt;
    ///						&lt;/xsd:restriction&gt;
    ///					&lt;/xsd:complexContent&gt;
    ///				&lt;/xsd:complexType&gt;
    ///			&lt;/xsd:element&gt;.
    ///</summary>
    public class Ins : Flow {
        
        /// <summary>
        /// Each field holds one attribute's raw text. Null marks an absent attribute, which WriteTo
        /// omits, while an empty string is written with an empty value.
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
        /// cite is stored as text and not checked as a URI.
        /// </summary>
        protected string _cite;
        
        /// <summary>
        /// datetime is kept as an unparsed string, so whatever text was read is written back
        /// unchanged and compared as stored.
        /// </summary>
        protected string _datetime;

        /// <summary>
        /// With every field null, WriteTo writes an ins element with none of these attributes.
        /// </summary>
        public Ins() {
        }
        
        /// <summary>
        /// Eighteen string parameters bind to fields by position, with cite and datetime last. A
        /// swapped pair still compiles, so callers must match this order exactly. Each parameter
        /// hides its field, hence this on every assignment.
        /// </summary>
        public Ins(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _cite, string _datetime) {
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
            this._cite = _cite;
            this._datetime = _datetime;
        }
        
        /// <summary>
        /// Each property just reads or writes its field. ReadFrom goes through these setters, while
        /// WriteTo and Equals use the fields directly, so a subclass getter override leaves those
        /// two unaffected.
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
        
        public virtual string Cite {
            get {
                return this._cite;
            }
            set {
                this._cite = value;
            }
        }
        
        /// <summary>
        /// Any string is accepted, including text that is not a date or time.
        /// </summary>
        public virtual string Datetime {
            get {
                return this._datetime;
            }
            set {
                this._datetime = value;
            }
        }
        
        /// <summary>
        /// Reads the XML element using the given XmlElement object and creates a Ins
        /// out of it.
        ///</summary>
        public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element) {
            // The element's name and namespace are not checked, so whatever element is passed in
            // becomes an Ins.
            Ins result = new Ins();
            // index is the position of the next unread child; it ends at 0, 1 or 2 after the two
            // optional checks.
            int index = 0;
            // Attributes are fetched by name without a namespace. The indexer returns null for a
            // missing name, and GetAttributeValue receives that null.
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
            result.Cite = MyUtils.GetAttributeValue(element.Attributes["cite"]);
            result.Datetime = MyUtils.GetAttributeValue(element.Attributes["datetime"]);
            // unknownAttributes is recognized only in the first child slot. Because ChildNodes
            // lists comments and text nodes too, one of those in front pushes unknownAttributes
            // into the list range. On an element with no children Count is 0, and the check stops
            // before LocalName is read.
            if (((index < element.ChildNodes.Count) 
                        && (element.ChildNodes[index].LocalName == "unknownAttributes"))) {
                // An InvalidCastException results if ReadSingleFrom returns a non-null object that
                // is not UnknownAttributes.
                result.UnknownAttributes = ((UnknownAttributes)(MyUtils.ReadSingleFrom(element.ChildNodes[index])));
                index = (index + 1);
            }
            // decs is tested at the current index. With children [decs, unknownAttributes], decs
            // is taken at 0 and the unknownAttributes after it stays for the list.
            if (((index < element.ChildNodes.Count) 
                        && (element.ChildNodes[index].LocalName == "decs"))) {
                result.Decs = ((Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[index])));
                index = (index + 1);
            }
            // Children are read into the list even though the schema for ins declares no child
            // sequence; everything from index onward goes into it. For example, [unknownAttributes,
            // span] gives index 1 and one item.
            result.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, index);
            // The Ins comes back typed as AbstractSyntaxNode; a cast is needed to reach its
            // members.
            return result;
        }
        
        /// <summary>
        /// Writes the XML representation of this Ins object.
        ///</summary>
        public override void WriteTo(System.Xml.XmlWriter w) {
            // Name and namespace are fixed on output, and ReadFrom does not check them, so only
            // attribute names and child local names tie writing to reading.
            w.WriteStartElement("ins", "urn:xhtml.ais");
            // Non-null fields become attributes and null ones are skipped; ToString on a string
            // gives back the same text. Since XmlWriter refuses attributes once content has begun,
            // every attribute write must stay before UnknownAttributes, Decs and the list.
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
            if ((_cite != null)) {
                w.WriteAttributeString("cite", _cite.ToString());
            }
            // datetime goes out last among the attributes, exactly as stored, with no formatting
            // applied.
            if ((_datetime != null)) {
                w.WriteAttributeString("datetime", _datetime.ToString());
            }
            // Writing UnknownAttributes and then Decs before the list follows the order in which
            // ReadFrom checks its leading children.
            if ((this.UnknownAttributes != null)) {
                this.UnknownAttributes.WriteTo(w);
            }
            if ((this.Decs != null)) {
                this.Decs.WriteTo(w);
            }
            // The child list is written even though the schema above gives ins no child sequence,
            // matching ReadFrom, which fills the list from the remaining children.
            MyUtils.WriteAllTo<BaseHtmlElement>(this._BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }
        
        /// <summary>
        /// Check if <paramref name="obj"></paramref> is equivalent to this Ins.
        ///</summary>
        public override bool Equals(object obj) {
            // Accepts an Ins or any subclass, then compares the eighteen attribute fields pairwise
            // through CheckEqualObjects, stopping at the first mismatch. The child list, Decs and
            // UnknownAttributes are left out, so two ins nodes with equal attributes but different
            // children compare equal.
            return ((((((((((((((((((((obj != null) && typeof(Ins).IsAssignableFrom(obj.GetType())) 
                        && MyUtils.CheckEqualObjects(this._id, ((Ins)(obj))._id)) 
                        && MyUtils.CheckEqualObjects(this._class, ((Ins)(obj))._class)) 
                        && MyUtils.CheckEqualObjects(this._style, ((Ins)(obj))._style)) 
                        && MyUtils.CheckEqualObjects(this._title, ((Ins)(obj))._title)) 
                        && MyUtils.CheckEqualObjects(this._lang, ((Ins)(obj))._lang)) 
                        && MyUtils.CheckEqualObjects(this._dir, ((Ins)(obj))._dir)) 
                        && MyUtils.CheckEqualObjects(this._onclick, ((Ins)(obj))._onclick)) 
                        && MyUtils.CheckEqualObjects(this._ondblclick, ((Ins)(obj))._ondblclick)) 
                        && MyUtils.CheckEqualObjects(this._onmousedown, ((Ins)(obj))._onmousedown)) 
                        && MyUtils.CheckEqualObjects(this._onmouseup, ((Ins)(obj))._onmouseup)) 
                        && MyUtils.CheckEqualObjects(this._onmouseover, ((Ins)(obj))._onmouseover)) 
                        && MyUtils.CheckEqualObjects(this._onmousemove, ((Ins)(obj))._onmousemove)) 
                        && MyUtils.CheckEqualObjects(this._onmouseout, ((Ins)(obj))._onmouseout)) 
                        && MyUtils.CheckEqualObjects(this._onkeypress, ((Ins)(obj))._onkeypress)) 
                        && MyUtils.CheckEqualObjects(this._onkeydown, ((Ins)(obj))._onkeydown)) 
                        && MyUtils.CheckEqualObjects(this._onkeyup, ((Ins)(obj))._onkeyup)) 
                        && MyUtils.CheckEqualObjects(this._cite, ((Ins)(obj))._cite)) 
                        && MyUtils.CheckEqualObjects(this._datetime, ((Ins)(obj))._datetime));
        }
        
        /// <summary>
        /// Returns the Flow base hash and does not combine the eighteen fields that Equals
        /// compares.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
