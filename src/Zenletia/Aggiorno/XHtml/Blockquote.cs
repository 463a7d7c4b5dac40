/*
 * Models an XHTML blockquote as a tree node and converts it to and from XML. ReadFrom builds an
 * instance from an XmlElement: it copies seventeen named attributes into string fields, then takes
 * an optional unknownAttributes child, an optional decs child and all remaining children, in that
 * order. WriteTo emits the same pieces in the same order, attributes first, so the layout matches
 * what ReadFrom expects. Equals and GetHashCode both work over the seventeen attribute fields
 * only; the Decs, UnknownAttributes and child list take no part in either.
 */
namespace Zenletia.Aggiorno.XHtml {
    
    
    /// <summary>
    ///Generated from - &lt;xsd:element xmlns="http://www.w3.org/2001/XMLSchema" xmlns:aggiorno="urn:built.in" xmlns:html="urn:x-zenletia:takana.html" xmlns:xhtml="urn:x-zenletia:takana.xhtml" xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:yasl="urn:x-zenletia:takana.yasl" name="blockquote" type="xhtml:inline" xml:lang="en" xmlns="urn:x-zenletia:takana.xhtml"&gt;
    ///				&lt;xsd:complexType&gt;
    ///					&lt;xsd:complexContent&gt;
    ///						&lt;xsd:restriction base="xhtml:flow"&gt;
    ///							&lt;xsd:sequence&gt;
    ///								&lt;xsd:element ref="xhtml:block" minOccurs="0" maxOccurs="unbounded"/&gt;
    ///							&lt;/xsd:sequence&gt;
    ///							&lt;xsd:attribute name="cite" type="xhtml:URI" use="optional"/&gt;
    ///						&lt;/xsd:restriction&gt;
    ///					&lt;/xsd:complexContent&gt;
    ///				&lt;/xsd:complexType&gt;
    ///			&lt;/xsd:element&gt;.
    ///</summary>
    public class Blockquote : Flow {
        
        /// <summary>
        /// Each protected string field holds one attribute's text as read. A null field stands for
        /// an absent attribute and WriteTo skips it, while an empty string is still written as an
        /// attribute with an empty value.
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
        /// cite is the one attribute here beyond the shared id, class, style, title, lang, dir and
        /// event-handler set. It is kept as raw text and is not checked as a URI anywhere in this
        /// class.
        /// </summary>
        protected string _cite;

        /// <summary>
        /// Leaves every attribute field null, so WriteTo on a fresh instance writes the element
        /// with no attributes of its own, followed only by whatever the inherited members hold.
        /// </summary>
        public Blockquote() {
        }
        
        /// <summary>
        /// Assigns the seventeen arguments to their fields by position. Since every argument is a
        /// string, swapping two of them still compiles, so callers must keep this exact order. The
        /// parameters shadow the fields, which is why each assignment needs this.
        /// </summary>
        public Blockquote(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _cite) {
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
        }
        
        /// <summary>
        /// The properties are plain pass-throughs with no checks. ReadFrom sets values through
        /// them, but WriteTo, Equals and GetHashCode read the fields directly, so a subclass that
        /// overrides a getter does not change what those three methods see.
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
        /// Reads the XML element using the given XmlElement object and creates a Blockquote
        /// out of it.
        ///</summary>
        public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element) {
            // Nothing here checks the element's name or namespace, so any element passed in is
            // read as a blockquote.
            Blockquote result = new Blockquote();
            // index marks the next child position still to be consumed. Each of the two optional
            // children can advance it by one, so it is 0, 1 or 2 when the list is read.
            int index = 0;
            // Attributes are looked up by name with no namespace. XmlAttributeCollection returns
            // null for a name that is not present, and that null is what GetAttributeValue
            // receives for a missing attribute.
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
            // unknownAttributes is matched only as the very first child. ChildNodes counts every
            // node kind, so a comment or text node ahead of it leaves it unmatched, and it then
            // falls into the range passed to ReadManyFromChilds. The count check keeps LocalName
            // from being read on an empty element, where Count is 0.
            if (((index < element.ChildNodes.Count) 
                        && (element.ChildNodes[index].LocalName == "unknownAttributes"))) {
                // The explicit cast throws InvalidCastException if ReadSingleFrom returns a
                // non-null node of some other type for this child.
                result.UnknownAttributes = ((UnknownAttributes)(MyUtils.ReadSingleFrom(element.ChildNodes[index])));
                index = (index + 1);
            }
            // decs is checked at whatever index is now, which is 0 without a leading
            // unknownAttributes and 1 after one. With children [decs, unknownAttributes], decs is
            // read at 0 and the unknownAttributes after it is left for the list.
            if (((index < element.ChildNodes.Count) 
                        && (element.ChildNodes[index].LocalName == "decs"))) {
                result.Decs = ((Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[index])));
                index = (index + 1);
            }
            // Every child from index onward becomes the BaseHtmlElement list. For example, with
            // children [unknownAttributes, decs, p, p], index is 2 and the two p elements form the
            // list.
            result.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, index);
            // The result is returned as AbstractSyntaxNode, so a caller that needs the Blockquote
            // members must cast it.
            return result;
        }
        
        /// <summary>
        /// Writes the XML representation of this Blockquote object.
        ///</summary>
        public override void WriteTo(System.Xml.XmlWriter w) {
            // The element name and namespace are fixed here. ReadFrom checks neither, so only the
            // attribute names and the child local names have to agree between the two methods.
            w.WriteStartElement("blockquote", "urn:xhtml.ais");
            // Each null check comes before ToString, so absent attributes are skipped instead of
            // written, and ToString on a string returns the same text. All attributes must be
            // written before any child content, because XmlWriter rejects WriteAttributeString
            // once element content has started.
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
            // These two parts are written before the child list, in the same order in which
            // ReadFrom checks for its unknownAttributes and decs children ahead of the list.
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
        /// Check if <paramref name="obj"></paramref> is equivalent to this Blockquote.
        ///</summary>
        public override bool Equals(object obj) {
            // Accepts obj when it is a Blockquote or any subclass of it, then compares the
            // seventeen attribute fields in pairs through CheckEqualObjects; the && chain stops at
            // the first mismatch. The child list, Decs and UnknownAttributes are not compared, so
            // two blockquotes with the same attributes but different quoted content count as
            // equal.
            return (((((((((((((((((((obj != null) && typeof(Blockquote).IsAssignableFrom(obj.GetType())) 
                        && MyUtils.CheckEqualObjects(this._id, ((Blockquote)(obj))._id)) 
                        && MyUtils.CheckEqualObjects(this._class, ((Blockquote)(obj))._class)) 
                        && MyUtils.CheckEqualObjects(this._style, ((Blockquote)(obj))._style)) 
                        && MyUtils.CheckEqualObjects(this._title, ((Blockquote)(obj))._title)) 
                        && MyUtils.CheckEqualObjects(this._lang, ((Blockquote)(obj))._lang)) 
                        && MyUtils.CheckEqualObjects(this._dir, ((Blockquote)(obj))._dir)) 
                        && MyUtils.CheckEqualObjects(this._onclick, ((Blockquote)(obj))._onclick)) 
                        && MyUtils.CheckEqualObjects(this._ondblclick, ((Blockquote)(obj))._ondblclick)) 
                        && MyUtils.CheckEqualObjects(this._onmousedown, ((Blockquote)(obj))._onmousedown)) 
                        && MyUtils.CheckEqualObjects(this._onmouseup, ((Blockquote)(obj))._onmouseup)) 
                        && MyUtils.CheckEqualObjects(this._onmouseover, ((Blockquote)(obj))._onmouseover)) 
                        && MyUtils.CheckEqualObjects(this._onmousemove, ((Blockquote)(obj))._onmousemove)) 
                        && MyUtils.CheckEqualObjects(this._onmouseout, ((Blockquote)(obj))._onmouseout)) 
                        && MyUtils.CheckEqualObjects(this._onkeypress, ((Blockquote)(obj))._onkeypress)) 
                        && MyUtils.CheckEqualObjects(this._onkeydown, ((Blockquote)(obj))._onkeydown)) 
                        && MyUtils.CheckEqualObjects(this._onkeyup, ((Blockquote)(obj))._onkeyup)) 
                        && MyUtils.CheckEqualObjects(this._cite, ((Blockquote)(obj))._cite));
        }
        
        /// <summary>
        /// Combines the attribute fields compared in Equals, so equal objects give equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode() {
            // Any field added to or removed from Equals must change here too, so that objects
            // Equals calls equal still hash alike.
            return MyUtils.HashOf(_id, _class, _style, _title, _lang, _dir, _onclick, _ondblclick, _onmousedown, _onmouseup, _onmouseover, _onmousemove, _onmouseout, _onkeypress, _onkeydown, _onkeyup, _cite);
        }
    }
}
