/*
 * Models a map element as a syntax-tree node: seventeen nullable string attributes plus a list of
 * child elements. Unlike Img's, this list exists after either constructor. ReadFrom fills a node
 * from an XmlElement by attribute name, then takes an optional unknownAttributes child and an
 * optional decs child, and hands the rest to MyUtils.ReadManyFromChilds. WriteTo emits the
 * attributes, those two optional nodes and the children in that same order. Equals compares the
 * attributes and the child list.
 */
namespace Zenletia.Aggiorno.XHtml {
    public class Map : BaseHtmlElement {
        /// <summary>
        /// Attribute values are kept as raw strings; null means absent and suppresses the attribute
        /// in WriteTo. The fields are declared, read and written with lang first, so the output
        /// attribute order differs from Img's.
        /// </summary>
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
        protected string _id;
        protected string _class;
        protected string _style;
        protected string _title;
        protected string _name;
        /// <summary>
        /// Child elements in document order. The default constructor starts this as an empty list,
        /// so WriteTo and Equals see an empty list rather than null on a fresh node.
        /// </summary>
        protected System.Collections.Generic.List<BaseHtmlElement> _BaseHtmlElementCollection;
        public Map() {
            _BaseHtmlElementCollection = new System.Collections.Generic.List<BaseHtmlElement>();
        }
        
        /// <summary>
        /// Stores the attribute strings as given but copies the child sequence into a new List, so
        /// later edits to the caller's list do not reach this node. Passing null for the children
        /// makes the List constructor throw ArgumentNullException.
        /// </summary>
        public Map(string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _id, string _class, string _style, string _title, string _name, System.Collections.Generic.IList<BaseHtmlElement> _BaseHtmlElementCollection) {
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
            this._id = _id;
            this._class = _class;
            this._style = _style;
            this._title = _title;
            this._name = _name;
            this._BaseHtmlElementCollection = new System.Collections.Generic.List<BaseHtmlElement>(_BaseHtmlElementCollection);
        }
        
        /// <summary>
        /// This and the accessors below are plain reads and writes of their fields, with no
        /// validation. A null set here drops the attribute from WriteTo output.
        /// </summary>
        public virtual string Lang {
            get {
                return _lang;
            }
            set {
                _lang = value;
            }
        }
        
        public virtual string Dir {
            get {
                return _dir;
            }
            set {
                _dir = value;
            }
        }
        
        public virtual string Onclick {
            get {
                return _onclick;
            }
            set {
                _onclick = value;
            }
        }
        
        public virtual string Ondblclick {
            get {
                return _ondblclick;
            }
            set {
                _ondblclick = value;
            }
        }
        
        public virtual string Onmousedown {
            get {
                return _onmousedown;
            }
            set {
                _onmousedown = value;
            }
        }
        
        public virtual string Onmouseup {
            get {
                return _onmouseup;
            }
            set {
                _onmouseup = value;
            }
        }
        
        public virtual string Onmouseover {
            get {
                return _onmouseover;
            }
            set {
                _onmouseover = value;
            }
        }
        
        public virtual string Onmousemove {
            get {
                return _onmousemove;
            }
            set {
                _onmousemove = value;
            }
        }
        
        public virtual string Onmouseout {
            get {
                return _onmouseout;
            }
            set {
                _onmouseout = value;
            }
        }
        
        public virtual string Onkeypress {
            get {
                return _onkeypress;
            }
            set {
                _onkeypress = value;
            }
        }
        
        public virtual string Onkeydown {
            get {
                return _onkeydown;
            }
            set {
                _onkeydown = value;
            }
        }
        
        public virtual string Onkeyup {
            get {
                return _onkeyup;
            }
            set {
                _onkeyup = value;
            }
        }
        
        public virtual string Id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }
        
        public virtual string Class {
            get {
                return _class;
            }
            set {
                _class = value;
            }
        }
        
        public virtual string Style {
            get {
                return _style;
            }
            set {
                _style = value;
            }
        }
        
        public virtual string Title {
            get {
                return _title;
            }
            set {
                _title = value;
            }
        }
        
        public virtual string Name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }
        
        /// <summary>
        /// Unlike the constructor, this setter stores the given list itself, without copying. It
        /// casts to List&lt;BaseHtmlElement&gt;, so null or that concrete type is accepted, and any
        /// other IList implementation throws InvalidCastException.
        /// </summary>
        public virtual System.Collections.Generic.IList<BaseHtmlElement> BaseHtmlElement {
            get {
                return _BaseHtmlElementCollection;
            }
            set {
                _BaseHtmlElementCollection = ((System.Collections.Generic.List<BaseHtmlElement>)(value));
            }
        }
        
        /// <summary>
        /// Reads attributes by exact name first, then consumes child nodes by position. count moves
        /// only past a child that matched, so unknownAttributes is recognised only when it precedes
        /// decs.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element) {
            Map node = new Map();
            int count = 0;
            // A missing attribute makes the indexer return null, which is what GetAttributeValue
            // then receives.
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
            node.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
            node.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
            node.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
            node.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
            node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
            // Only the child at index count is examined, by LocalName alone. A different first
            // child, including a text node, skips this step.
            if (((count < element.ChildNodes.Count) 
                        && (element.ChildNodes[count].LocalName == "unknownAttributes"))) {
                node.UnknownAttributes = ((UnknownAttributes)(MyUtils.ReadSingleFrom(element.ChildNodes[count])));
                count = (count + 1);
            }
            // Example: for children [unknownAttributes, area, area], the check above matches and
            // count becomes 1. This check then fails on the first area node, and both area nodes
            // are read as children from index 1.
            if (((count < element.ChildNodes.Count) 
                        && (element.ChildNodes[count].LocalName == "decs"))) {
                node.Decs = ((Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[count])));
                count = (count + 1);
            }
            // This call runs even when count already equals the child count. The constructor's
            // empty list is therefore replaced by whatever ReadManyFromChilds returns for an empty
            // tail.
            node.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, count);
            return node;
        }
        
        /// <summary>
        /// All attributes are written before the nested nodes, because XmlWriter accepts attributes
        /// only before an element's content. The nested nodes then follow in the order ReadFrom
        /// consumes them.
        /// </summary>
        public override void WriteTo(System.Xml.XmlWriter w) {
            // Always uses the urn:xhtml.ais namespace; ReadFrom keeps no namespace from the source
            // element.
            w.WriteStartElement("map", "urn:xhtml.ais");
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
            if ((this._name != null)) {
                w.WriteAttributeString("name", this._name.ToString());
            }
            // UnknownAttributes and Decs come from the base class and are written only when set.
            if ((this.UnknownAttributes != null)) {
                this.UnknownAttributes.WriteTo(w);
            }
            if ((this.Decs != null)) {
                this.Decs.WriteTo(w);
            }
            // Writing the children is delegated to MyUtils.WriteAllTo rather than looped here, as
            // Img does.
            MyUtils.WriteAllTo<BaseHtmlElement>(this._BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }
        
        /// <summary>
        /// Accepts Map or a derived type. It compares the 17 attribute fields with
        /// MyUtils.CheckEqualObjects and the child lists with MyUtils.ElementsEquals, and
        /// short-circuits on the first difference. UnknownAttributes and Decs do not take part.
        /// </summary>
        public override bool Equals(object obj) {
            return ((obj != null)
                        && typeof(Zenletia.Aggiorno.XHtml.Map).IsAssignableFrom(obj.GetType())
                        && MyUtils.CheckEqualObjects(this._lang, ((XHtml.Map)(obj))._lang)
                        && MyUtils.CheckEqualObjects(this._dir, ((XHtml.Map)(obj))._dir)
                        && MyUtils.CheckEqualObjects(this._onclick, ((XHtml.Map)(obj))._onclick)
                        && MyUtils.CheckEqualObjects(this._ondblclick, ((XHtml.Map)(obj))._ondblclick)
                        && MyUtils.CheckEqualObjects(this._onmousedown, ((XHtml.Map)(obj))._onmousedown)
                        && MyUtils.CheckEqualObjects(this._onmouseup, ((XHtml.Map)(obj))._onmouseup)
                        && MyUtils.CheckEqualObjects(this._onmouseover, ((XHtml.Map)(obj))._onmouseover)
                        && MyUtils.CheckEqualObjects(this._onmousemove, ((XHtml.Map)(obj))._onmousemove)
                        && MyUtils.CheckEqualObjects(this._onmouseout, ((XHtml.Map)(obj))._onmouseout)
                        && MyUtils.CheckEqualObjects(this._onkeypress, ((XHtml.Map)(obj))._onkeypress)
                        && MyUtils.CheckEqualObjects(this._onkeydown, ((XHtml.Map)(obj))._onkeydown)
                        && MyUtils.CheckEqualObjects(this._onkeyup, ((XHtml.Map)(obj))._onkeyup)
                        && MyUtils.CheckEqualObjects(this._id, ((XHtml.Map)(obj))._id)
                        && MyUtils.CheckEqualObjects(this._class, ((XHtml.Map)(obj))._class)
                        && MyUtils.CheckEqualObjects(this._style, ((XHtml.Map)(obj))._style)
                        && MyUtils.CheckEqualObjects(this._title, ((XHtml.Map)(obj))._title)
                        && MyUtils.CheckEqualObjects(this._name, ((XHtml.Map)(obj))._name)
                        && MyUtils.ElementsEquals<BaseHtmlElement>(this._BaseHtmlElementCollection, ((XHtml.Map)(obj))._BaseHtmlElementCollection));
        }
        
        /// <summary>
        /// Uses the base class hash; none of the fields compared in Equals feed into it.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
