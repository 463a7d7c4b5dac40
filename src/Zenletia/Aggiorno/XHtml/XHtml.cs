/*
 * Models two XHTML nodes, Del and AnchorElement, as sets of nullable attribute strings plus
 * inherited unknown-attribute, decs and child-element members. Each static ReadFrom builds a fresh
 * node with the parameterless constructor and copies attributes by name through the virtual
 * properties. It then takes an optional unknownAttributes child and an optional decs child, in
 * that order, and passes every remaining child to the inherited BaseHtmlElement collection.
 * WriteTo writes the same data back under the urn:xhtml.ais namespace, attributes first and
 * children in the order ReadFrom expects. Equals compares only the string fields each class
 * declares.
 */
namespace Zenletia.Aggiorno.XHtml {
    /// <summary>
    /// Node for a del element with eighteen string attributes plus the inherited UnknownAttributes,
    /// Decs and child-element members. Every attribute stays null until it is set, and a null
    /// attribute is left out when the node is written.
    /// </summary>
    public class Del :
        Flow {
        /// <summary>
        /// Attribute values are kept as raw strings with no parsing or validation, so the text
        /// ReadFrom finds is written back by WriteTo unchanged. WriteTo and Equals read these
        /// fields directly rather than through the virtual properties.
        /// </summary>
        protected System.String _id;
        protected System.String _class;
        protected System.String _style;
        protected System.String _title;
        protected System.String _lang;
        protected System.String _dir;
        /// <summary>
        /// The attributes from onclick through onkeyup hold plain text; nothing in this class runs
        /// or inspects that text.
        /// </summary>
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
        /// <summary>
        /// Cite and datetime are the only attributes Del has that AnchorElement does not declare;
        /// the sixteen before them are declared in both classes.
        /// </summary>
        protected System.String _cite;
        /// <summary>
        /// Held as text rather than as a DateTime, so a value in any format round-trips exactly;
        /// for example, datetime="yesterday" is read and rewritten as-is.
        /// </summary>
        protected System.String _datetime;
        /// <summary>
        /// ReadFrom uses this constructor and then fills the properties one by one. All fields
        /// start null, so a node built this way and written at once produces an element without any
        /// of this class's attributes.
        /// </summary>
        public Del() {
        }
        /// <summary>
        /// Assigns the eighteen attribute fields in declaration order. The parameters shadow the
        /// fields, so each this. prefix is required; without it the parameter would be assigned to
        /// itself and the field would stay null. UnknownAttributes, Decs and the child collection
        /// are not touched and keep whatever the base type sets.
        /// </summary>
        public Del(System.String _id, System.String _class, System.String _style, System.String _title, System.String _lang, System.String _dir, System.String _onclick, System.String _ondblclick, System.String _onmousedown, System.String _onmouseup, System.String _onmouseover, System.String _onmousemove, System.String _onmouseout, System.String _onkeypress, System.String _onkeydown, System.String _onkeyup, System.String _cite, System.String _datetime) {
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
        /// Each property is a virtual pass-through to its field. An override affects ReadFrom,
        /// which assigns through the properties, but not WriteTo or Equals, which use the fields.
        /// </summary>
        public virtual System.String Id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }
        public virtual System.String Class {
            get {
                return _class;
            }
            set {
                _class = value;
            }
        }
        public virtual System.String Style {
            get {
                return _style;
            }
            set {
                _style = value;
            }
        }
        public virtual System.String Title {
            get {
                return _title;
            }
            set {
                _title = value;
            }
        }
        public virtual System.String Lang {
            get {
                return _lang;
            }
            set {
                _lang = value;
            }
        }
        public virtual System.String Dir {
            get {
                return _dir;
            }
            set {
                _dir = value;
            }
        }
        public virtual System.String Onclick {
            get {
                return _onclick;
            }
            set {
                _onclick = value;
            }
        }
        public virtual System.String Ondblclick {
            get {
                return _ondblclick;
            }
            set {
                _ondblclick = value;
            }
        }
        public virtual System.String Onmousedown {
            get {
                return _onmousedown;
            }
            set {
                _onmousedown = value;
            }
        }
        public virtual System.String Onmouseup {
            get {
                return _onmouseup;
            }
            set {
                _onmouseup = value;
            }
        }
        public virtual System.String Onmouseover {
            get {
                return _onmouseover;
            }
            set {
                _onmouseover = value;
            }
        }
        public virtual System.String Onmousemove {
            get {
                return _onmousemove;
            }
            set {
                _onmousemove = value;
            }
        }
        public virtual System.String Onmouseout {
            get {
                return _onmouseout;
            }
            set {
                _onmouseout = value;
            }
        }
        public virtual System.String Onkeypress {
            get {
                return _onkeypress;
            }
            set {
                _onkeypress = value;
            }
        }
        public virtual System.String Onkeydown {
            get {
                return _onkeydown;
            }
            set {
                _onkeydown = value;
            }
        }
        public virtual System.String Onkeyup {
            get {
                return _onkeyup;
            }
            set {
                _onkeyup = value;
            }
        }
        public virtual System.String Cite {
            get {
                return _cite;
            }
            set {
                _cite = value;
            }
        }
        public virtual System.String Datetime {
            get {
                return _datetime;
            }
            set {
                _datetime = value;
            }
        }
        ///<summary>Loads the object from the provided XmlElement.</summary>
        public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element) {
            // A new node is created on every call, so reading the same element twice yields two
            // distinct objects.
            Del retNode = new Del();
            // currChild indexes element.ChildNodes and only moves forward. Each optional leading
            // child consumed below advances it by one, and everything from that index on goes to
            // ReadManyFromChilds.
            int currChild = 0;
            // Attributes are looked up by name with no namespace argument.
            // XmlAttributeCollection's string indexer returns null for a missing attribute, and
            // that null is what GetAttributeValue receives.
            retNode.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
            retNode.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
            retNode.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
            retNode.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
            retNode.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
            retNode.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
            retNode.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
            retNode.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
            retNode.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
            retNode.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
            retNode.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
            retNode.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
            retNode.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
            retNode.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
            retNode.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
            retNode.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
            retNode.Cite = MyUtils.GetAttributeValue(element.Attributes["cite"]);
            retNode.Datetime = MyUtils.GetAttributeValue(element.Attributes["datetime"]);
            // The bounds check runs first, so an element with no children never indexes
            // ChildNodes. The match is on LocalName alone, so any prefix is accepted. A text,
            // whitespace or comment node kept ahead of it has a LocalName such as #text, so this
            // test then fails.
            if ((currChild < element.ChildNodes.Count) && (element.ChildNodes[currChild].LocalName == "unknownAttributes")) {
                // The result of ReadSingleFrom is cast directly, so a non-null result of another
                // type throws InvalidCastException here.
                retNode.UnknownAttributes = (Zenletia.Aggiorno.XHtml.UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[currChild]);
                currChild++;
            }
            // This check runs only after the unknownAttributes check, so order matters. For
            // children [decs, unknownAttributes, p], the first test sees decs and skips it, decs
            // is read here with currChild going from 0 to 1, and unknownAttributes is then left to
            // the collection read along with p.
            if ((currChild < element.ChildNodes.Count) && (element.ChildNodes[currChild].LocalName == "decs")) {
                retNode.Decs = (Zenletia.Aggiorno.XHtml.Decs)MyUtils.ReadSingleFrom(element.ChildNodes[currChild]);
                currChild++;
            }
            // All remaining children from currChild on are read as BaseHtmlElement nodes into the
            // inherited property. With children [unknownAttributes, decs, p, span], currChild is 2
            // here, so only p and span are read.
            retNode.BaseHtmlElement = MyUtils.ReadManyFromChilds<Zenletia.Aggiorno.XHtml.BaseHtmlElement>(element, currChild);
            return retNode;
        }
        ///<summary>Writes the node and all its descendants.</summary>
        public override void WriteTo(System.Xml.XmlWriter w) {
            // Opens the del element in the urn:xhtml.ais namespace. XmlWriter refuses attributes
            // once element content has been written, so every attribute call comes before
            // UnknownAttributes, Decs and the children.
            w.WriteStartElement("del", "urn:xhtml.ais");
            // Only null skips an attribute. An empty string is still written, as id="", so null
            // and empty stay distinct on output.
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
            if (_cite != null)
                w.WriteAttributeString("cite", _cite.ToString());
            if (_datetime != null)
                w.WriteAttributeString("datetime", _datetime.ToString());
            // The write order matches the order ReadFrom reads these parts: UnknownAttributes,
            // then Decs, then the child collection.
            if (this.UnknownAttributes != null)
                this.UnknownAttributes.WriteTo(w);
            if (this.Decs != null)
                this.Decs.WriteTo(w);
            // Reads the protected backing collection directly rather than the BaseHtmlElement
            // property, so the children written are exactly what that field holds.
            MyUtils.WriteAllTo<Zenletia.Aggiorno.XHtml.BaseHtmlElement>(this._BaseHtmlElementCollection, w);
            // Closes the del element opened above. Every path reaches this call unless a nested
            // WriteTo throws, so the writer ends at the nesting depth it started with.
            w.WriteEndElement();
        }
        ///<summary>Checks equality on a per member variable basis.</summary>
        public override System.Boolean Equals(System.Object obj) {
            // Accepts obj when it is a Del or any subclass, and compares only the eighteen
            // attribute fields. UnknownAttributes, Decs and child elements are not compared, so
            // two del nodes with the same attributes but different children are equal. The &&
            // chain stops at the first differing field, and the casts cannot fail because the type
            // test comes first.
            return (obj != null && typeof(Zenletia.Aggiorno.XHtml.Del).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_id, ((Zenletia.Aggiorno.XHtml.Del)obj)._id) && MyUtils.CheckEqualObjects(_class, ((Zenletia.Aggiorno.XHtml.Del)obj)._class) && MyUtils.CheckEqualObjects(_style, ((Zenletia.Aggiorno.XHtml.Del)obj)._style) && MyUtils.CheckEqualObjects(_title, ((Zenletia.Aggiorno.XHtml.Del)obj)._title) && MyUtils.CheckEqualObjects(_lang, ((Zenletia.Aggiorno.XHtml.Del)obj)._lang) && MyUtils.CheckEqualObjects(_dir, ((Zenletia.Aggiorno.XHtml.Del)obj)._dir) && MyUtils.CheckEqualObjects(_onclick, ((Zenletia.Aggiorno.XHtml.Del)obj)._onclick) && MyUtils.CheckEqualObjects(_ondblclick, ((Zenletia.Aggiorno.XHtml.Del)obj)._ondblclick) && MyUtils.CheckEqualObjects(_onmousedown, ((Zenletia.Aggiorno.XHtml.Del)obj)._onmousedown) && MyUtils.CheckEqualObjects(_onmouseup, ((Zenletia.Aggiorno.XHtml.Del)obj)._onmouseup) && MyUtils.CheckEqualObjects(_onmouseover, ((Zenletia.Aggiorno.XHtml.Del)obj)._onmouseover) && MyUtils.CheckEqualObjects(_onmousemove, ((Zenletia.Aggiorno.XHtml.Del)obj)._onmousemove) && MyUtils.CheckEqualObjects(_onmouseout, ((Zenletia.Aggiorno.XHtml.Del)obj)._onmouseout) && MyUtils.CheckEqualObjects(_onkeypress, ((Zenletia.Aggiorno.XHtml.Del)obj)._onkeypress) && MyUtils.CheckEqualObjects(_onkeydown, ((Zenletia.Aggiorno.XHtml.Del)obj)._onkeydown) && MyUtils.CheckEqualObjects(_onkeyup, ((Zenletia.Aggiorno.XHtml.Del)obj)._onkeyup) && MyUtils.CheckEqualObjects(_cite, ((Zenletia.Aggiorno.XHtml.Del)obj)._cite) && MyUtils.CheckEqualObjects(_datetime, ((Zenletia.Aggiorno.XHtml.Del)obj)._datetime));
        }
        ///<summary>Gets the hash code for this instance.</summary>
        public override System.Int32 GetHashCode() {
            // Delegates to the base type; none of the fields compared in Equals are read here.
            return base.GetHashCode();
        }
    }
}
namespace Zenletia.Aggiorno.XHtml {
    /// <summary>
    /// Node for the a element, derived from AContent rather than Flow. It has the same sixteen
    /// shared attributes as Del, followed by fourteen more from accesskey to target, thirty in all.
    /// A null attribute is left out on output, as in Del.
    /// </summary>
    public class AnchorElement :
        AContent {
        /// <summary>
        /// Raw-string storage as in Del; WriteTo and Equals read these fields directly, and only
        /// ReadFrom goes through the properties.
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
        protected System.String _accesskey;
        /// <summary>
        /// Kept as a string, so a non-numeric tabindex such as "x" is accepted by ReadFrom and
        /// written back unchanged; nothing here converts it to a number.
        /// </summary>
        protected System.String _tabindex;
        protected System.String _onfocus;
        protected System.String _onblur;
        protected System.String _charset;
        protected System.String _type;
        protected System.String _name;
        /// <summary>
        /// Href is stored exactly as read. This class does no URI parsing or resolution, so
        /// relative and absolute values round-trip the same way.
        /// </summary>
        protected System.String _href;
        protected System.String _hreflang;
        protected System.String _rel;
        protected System.String _rev;
        protected System.String _shape;
        /// <summary>
        /// Coords is one unsplit string; for example, "0,0,10,10" stays a single value rather than
        /// four numbers.
        /// </summary>
        protected System.String _coords;
        protected System.String _target;
        /// <summary>
        /// ReadFrom uses this constructor; all thirty fields start null.
        /// </summary>
        public AnchorElement() {
        }
        /// <summary>
        /// Parameters follow the field order exactly, so with thirty positional strings a swapped
        /// argument still compiles. The this. prefix is what separates each field from its
        /// same-named parameter. Inherited members are left as the base type sets them.
        /// </summary>
        public AnchorElement(System.String _id, System.String _class, System.String _style, System.String _title, System.String _lang, System.String _dir, System.String _onclick, System.String _ondblclick, System.String _onmousedown, System.String _onmouseup, System.String _onmouseover, System.String _onmousemove, System.String _onmouseout, System.String _onkeypress, System.String _onkeydown, System.String _onkeyup, System.String _accesskey, System.String _tabindex, System.String _onfocus, System.String _onblur, System.String _charset, System.String _type, System.String _name, System.String _href, System.String _hreflang, System.String _rel, System.String _rev, System.String _shape, System.String _coords, System.String _target) {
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
            this._accesskey = _accesskey;
            this._tabindex = _tabindex;
            this._onfocus = _onfocus;
            this._onblur = _onblur;
            this._charset = _charset;
            this._type = _type;
            this._name = _name;
            this._href = _href;
            this._hreflang = _hreflang;
            this._rel = _rel;
            this._rev = _rev;
            this._shape = _shape;
            this._coords = _coords;
            this._target = _target;
        }
        public virtual System.String Id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }
        public virtual System.String Class {
            get {
                return _class;
            }
            set {
                _class = value;
            }
        }
        public virtual System.String Style {
            get {
                return _style;
            }
            set {
                _style = value;
            }
        }
        public virtual System.String Title {
            get {
                return _title;
            }
            set {
                _title = value;
            }
        }
        public virtual System.String Lang {
            get {
                return _lang;
            }
            set {
                _lang = value;
            }
        }
        public virtual System.String Dir {
            get {
                return _dir;
            }
            set {
                _dir = value;
            }
        }
        public virtual System.String Onclick {
            get {
                return _onclick;
            }
            set {
                _onclick = value;
            }
        }
        public virtual System.String Ondblclick {
            get {
                return _ondblclick;
            }
            set {
                _ondblclick = value;
            }
        }
        public virtual System.String Onmousedown {
            get {
                return _onmousedown;
            }
            set {
                _onmousedown = value;
            }
        }
        public virtual System.String Onmouseup {
            get {
                return _onmouseup;
            }
            set {
                _onmouseup = value;
            }
        }
        public virtual System.String Onmouseover {
            get {
                return _onmouseover;
            }
            set {
                _onmouseover = value;
            }
        }
        public virtual System.String Onmousemove {
            get {
                return _onmousemove;
            }
            set {
                _onmousemove = value;
            }
        }
        public virtual System.String Onmouseout {
            get {
                return _onmouseout;
            }
            set {
                _onmouseout = value;
            }
        }
        public virtual System.String Onkeypress {
            get {
                return _onkeypress;
            }
            set {
                _onkeypress = value;
            }
        }
        public virtual System.String Onkeydown {
            get {
                return _onkeydown;
            }
            set {
                _onkeydown = value;
            }
        }
        public virtual System.String Onkeyup {
            get {
                return _onkeyup;
            }
            set {
                _onkeyup = value;
            }
        }
        /// <summary>
        /// The accessors from here on cover the fourteen attributes Del lacks. Like the rest they
        /// are virtual, and only ReadFrom goes through them.
        /// </summary>
        public virtual System.String Accesskey {
            get {
                return _accesskey;
            }
            set {
                _accesskey = value;
            }
        }
        public virtual System.String Tabindex {
            get {
                return _tabindex;
            }
            set {
                _tabindex = value;
            }
        }
        public virtual System.String Onfocus {
            get {
                return _onfocus;
            }
            set {
                _onfocus = value;
            }
        }
        public virtual System.String Onblur {
            get {
                return _onblur;
            }
            set {
                _onblur = value;
            }
        }
        public virtual System.String Charset {
            get {
                return _charset;
            }
            set {
                _charset = value;
            }
        }
        public virtual System.String Type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }
        public virtual System.String Name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }
        public virtual System.String Href {
            get {
                return _href;
            }
            set {
                _href = value;
            }
        }
        public virtual System.String Hreflang {
            get {
                return _hreflang;
            }
            set {
                _hreflang = value;
            }
        }
        public virtual System.String Rel {
            get {
                return _rel;
            }
            set {
                _rel = value;
            }
        }
        public virtual System.String Rev {
            get {
                return _rev;
            }
            set {
                _rev = value;
            }
        }
        public virtual System.String Shape {
            get {
                return _shape;
            }
            set {
                _shape = value;
            }
        }
        public virtual System.String Coords {
            get {
                return _coords;
            }
            set {
                _coords = value;
            }
        }
        public virtual System.String Target {
            get {
                return _target;
            }
            set {
                _target = value;
            }
        }
        ///<summary>Loads the object from the provided XmlElement.</summary>
        public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element) {
            // Uses the same reading scheme as Del.ReadFrom: a fresh node, attributes by name, then
            // the optional unknownAttributes and decs children, then the remaining children.
            AnchorElement retNode = new AnchorElement();
            int currChild = 0;
            // The order of these lookups has no effect on the result, since each one is by name. A
            // missing attribute gives null from the collection indexer.
            retNode.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
            retNode.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
            retNode.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
            retNode.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
            retNode.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
            retNode.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
            retNode.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
            retNode.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
            retNode.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
            retNode.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
            retNode.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
            retNode.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
            retNode.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
            retNode.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
            retNode.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
            retNode.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
            retNode.Accesskey = MyUtils.GetAttributeValue(element.Attributes["accesskey"]);
            retNode.Tabindex = MyUtils.GetAttributeValue(element.Attributes["tabindex"]);
            retNode.Onfocus = MyUtils.GetAttributeValue(element.Attributes["onfocus"]);
            retNode.Onblur = MyUtils.GetAttributeValue(element.Attributes["onblur"]);
            retNode.Charset = MyUtils.GetAttributeValue(element.Attributes["charset"]);
            retNode.Type = MyUtils.GetAttributeValue(element.Attributes["type"]);
            retNode.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
            retNode.Href = MyUtils.GetAttributeValue(element.Attributes["href"]);
            retNode.Hreflang = MyUtils.GetAttributeValue(element.Attributes["hreflang"]);
            retNode.Rel = MyUtils.GetAttributeValue(element.Attributes["rel"]);
            retNode.Rev = MyUtils.GetAttributeValue(element.Attributes["rev"]);
            retNode.Shape = MyUtils.GetAttributeValue(element.Attributes["shape"]);
            retNode.Coords = MyUtils.GetAttributeValue(element.Attributes["coords"]);
            retNode.Target = MyUtils.GetAttributeValue(element.Attributes["target"]);
            // As in Del, only a child whose LocalName is unknownAttributes at the current index is
            // taken. An a element whose first child is text skips both optional reads and passes
            // every child, the text included, to the collection read.
            if ((currChild < element.ChildNodes.Count) && (element.ChildNodes[currChild].LocalName == "unknownAttributes")) {
                retNode.UnknownAttributes = (Zenletia.Aggiorno.XHtml.UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[currChild]);
                currChild++;
            }
            // Reached with currChild at 0 or 1. If decs is absent, currChild stays where it is and
            // nothing is skipped.
            if ((currChild < element.ChildNodes.Count) && (element.ChildNodes[currChild].LocalName == "decs")) {
                retNode.Decs = (Zenletia.Aggiorno.XHtml.Decs)MyUtils.ReadSingleFrom(element.ChildNodes[currChild]);
                currChild++;
            }
            // With children [decs, span], currChild is 1 here, so only span is read into the
            // inherited collection.
            retNode.BaseHtmlElement = MyUtils.ReadManyFromChilds<Zenletia.Aggiorno.XHtml.BaseHtmlElement>(element, currChild);
            return retNode;
        }
        ///<summary>Writes the node and all its descendants.</summary>
        public override void WriteTo(System.Xml.XmlWriter w) {
            // The element is written as a in the urn:xhtml.ais namespace, not under the class
            // name. As in Del, every attribute must be written before any child content.
            w.WriteStartElement("a", "urn:xhtml.ais");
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
            // The fourteen anchor-only attributes come after the shared ones. Their order in the
            // output has no effect on ReadFrom, which finds attributes by name.
            if (_accesskey != null)
                w.WriteAttributeString("accesskey", _accesskey.ToString());
            if (_tabindex != null)
                w.WriteAttributeString("tabindex", _tabindex.ToString());
            if (_onfocus != null)
                w.WriteAttributeString("onfocus", _onfocus.ToString());
            if (_onblur != null)
                w.WriteAttributeString("onblur", _onblur.ToString());
            if (_charset != null)
                w.WriteAttributeString("charset", _charset.ToString());
            if (_type != null)
                w.WriteAttributeString("type", _type.ToString());
            if (_name != null)
                w.WriteAttributeString("name", _name.ToString());
            if (_href != null)
                w.WriteAttributeString("href", _href.ToString());
            if (_hreflang != null)
                w.WriteAttributeString("hreflang", _hreflang.ToString());
            if (_rel != null)
                w.WriteAttributeString("rel", _rel.ToString());
            if (_rev != null)
                w.WriteAttributeString("rev", _rev.ToString());
            if (_shape != null)
                w.WriteAttributeString("shape", _shape.ToString());
            if (_coords != null)
                w.WriteAttributeString("coords", _coords.ToString());
            if (_target != null)
                w.WriteAttributeString("target", _target.ToString());
            // Child content starts here, after every attribute, because the writer refuses
            // attributes once content has begun. The order again matches what ReadFrom reads.
            if (this.UnknownAttributes != null)
                this.UnknownAttributes.WriteTo(w);
            if (this.Decs != null)
                this.Decs.WriteTo(w);
            // Uses the backing field _BaseHtmlElementCollection directly, as Del does.
            MyUtils.WriteAllTo<Zenletia.Aggiorno.XHtml.BaseHtmlElement>(this._BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }
        ///<summary>Checks equality on a per member variable basis.</summary>
        public override System.Boolean Equals(System.Object obj) {
            // Compares all thirty attribute fields of AnchorElement and nothing inherited, so two
            // anchors with the same href but different child text are equal. An instance of any
            // AnchorElement subclass passes the type test.
            return (obj != null && typeof(Zenletia.Aggiorno.XHtml.AnchorElement).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_id, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._id) && MyUtils.CheckEqualObjects(_class, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._class) && MyUtils.CheckEqualObjects(_style, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._style) && MyUtils.CheckEqualObjects(_title, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._title) && MyUtils.CheckEqualObjects(_lang, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._lang) && MyUtils.CheckEqualObjects(_dir, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._dir) && MyUtils.CheckEqualObjects(_onclick, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._onclick) && MyUtils.CheckEqualObjects(_ondblclick, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._ondblclick) && MyUtils.CheckEqualObjects(_onmousedown, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._onmousedown) && MyUtils.CheckEqualObjects(_onmouseup, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._onmouseup) && MyUtils.CheckEqualObjects(_onmouseover, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._onmouseover) && MyUtils.CheckEqualObjects(_onmousemove, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._onmousemove) && MyUtils.CheckEqualObjects(_onmouseout, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._onmouseout) && MyUtils.CheckEqualObjects(_onkeypress, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._onkeypress) && MyUtils.CheckEqualObjects(_onkeydown, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._onkeydown) && MyUtils.CheckEqualObjects(_onkeyup, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._onkeyup) && MyUtils.CheckEqualObjects(_accesskey, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._accesskey) && MyUtils.CheckEqualObjects(_tabindex, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._tabindex) && MyUtils.CheckEqualObjects(_onfocus, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._onfocus) && MyUtils.CheckEqualObjects(_onblur, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._onblur) && MyUtils.CheckEqualObjects(_charset, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._charset) && MyUtils.CheckEqualObjects(_type, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._type) && MyUtils.CheckEqualObjects(_name, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._name) && MyUtils.CheckEqualObjects(_href, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._href) && MyUtils.CheckEqualObjects(_hreflang, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._hreflang) && MyUtils.CheckEqualObjects(_rel, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._rel) && MyUtils.CheckEqualObjects(_rev, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._rev) && MyUtils.CheckEqualObjects(_shape, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._shape) && MyUtils.CheckEqualObjects(_coords, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._coords) && MyUtils.CheckEqualObjects(_target, ((Zenletia.Aggiorno.XHtml.AnchorElement)obj)._target));
        }
        ///<summary>Gets the hash code for this instance.</summary>
        public override System.Int32 GetHashCode() {
            // Delegates to the base type's hash; href and the other fields compared in Equals are
            // not read here.
            return base.GetHashCode();
        }
    }
}
