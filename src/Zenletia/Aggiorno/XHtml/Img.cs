/*
 * Models an img element as a syntax-tree node. It holds each recognised attribute as a nullable
 * string, plus an optional list of child elements. ReadFrom builds a node from an XmlElement in
 * two steps: it reads the attributes by name, then consumes child nodes by position (an optional
 * unknownAttributes node, an optional decs node, then the rest as children). WriteTo emits
 * attributes, those two optional nodes and the children in the same order ReadFrom consumes them.
 * Equals compares every attribute field and the child list, while hashing is left to the base
 * class.
 */
namespace Zenletia.Aggiorno.XHtml {
    public class Img : BaseHtmlElement {
        /// <summary>
        /// Each attribute value is kept as raw text. Null means the attribute is absent, and
        /// WriteTo skips it; an empty string is still written as an empty attribute. No value is
        /// parsed or checked, so height, width, border and the like may hold any text.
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
        protected string _src;
        protected string _alt;
        protected string _name;
        protected string _longdesc;
        protected string _height;
        protected string _width;
        protected string _usemap;
        protected string _ismap;
        protected string _align;
        protected string _border;
        protected string _hspace;
        protected string _vspace;
        /// <summary>
        /// Child elements in document order. Neither constructor creates this list, so it stays
        /// null until ReadFrom finds children after the optional leading nodes or a caller assigns
        /// ChildNodes. WriteTo treats null as no children.
        /// </summary>
        protected System.Collections.Generic.List<BaseHtmlElement> childNodes;
        /// <summary>
        /// Leaves every attribute field and the child list null, so a fresh node writes no
        /// attributes of its own and no children.
        /// </summary>
        public Img() {
        }
        
        /// <summary>
        /// The parameters shadow the fields of the same name, which is why each assignment needs
        /// this. The child list is not set here and stays null.
        /// </summary>
        public Img(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _src, string _alt, string _name, string _longdesc, string _height, string _width, string _usemap, string _ismap, string _align, string _border, string _hspace, string _vspace) {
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
            this._src = _src;
            this._alt = _alt;
            this._name = _name;
            this._longdesc = _longdesc;
            this._height = _height;
            this._width = _width;
            this._usemap = _usemap;
            this._ismap = _ismap;
            this._align = _align;
            this._border = _border;
            this._hspace = _hspace;
            this._vspace = _vspace;
        }
        
        /// <summary>
        /// This and every accessor below read or write the backing field directly, with no
        /// validation or conversion. A null stored through a setter removes that attribute from
        /// WriteTo output.
        /// </summary>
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
        
        public virtual string Src {
            get {
                return _src;
            }
            set {
                _src = value;
            }
        }
        
        public virtual string Alt {
            get {
                return _alt;
            }
            set {
                _alt = value;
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
        
        public virtual string Longdesc {
            get {
                return _longdesc;
            }
            set {
                _longdesc = value;
            }
        }
        
        public virtual string Height {
            get {
                return _height;
            }
            set {
                _height = value;
            }
        }
        
        public virtual string Width {
            get {
                return _width;
            }
            set {
                _width = value;
            }
        }
        
        public virtual string Usemap {
            get {
                return _usemap;
            }
            set {
                _usemap = value;
            }
        }
        
        public virtual string Ismap {
            get {
                return _ismap;
            }
            set {
                _ismap = value;
            }
        }
        
        public virtual string Align {
            get {
                return _align;
            }
            set {
                _align = value;
            }
        }
        
        public virtual string Border {
            get {
                return _border;
            }
            set {
                _border = value;
            }
        }
        
        public virtual string Hspace {
            get {
                return _hspace;
            }
            set {
                _hspace = value;
            }
        }
        
        public virtual string Vspace {
            get {
                return _vspace;
            }
            set {
                _vspace = value;
            }
        }
        
        /// <summary>
        /// The getter returns the live list, so callers editing it change this node. The setter
        /// casts its value to List&lt;BaseHtmlElement&gt;: null or that concrete type is accepted,
        /// and any other IList implementation, such as an array, throws InvalidCastException.
        /// </summary>
        public System.Collections.Generic.IList<BaseHtmlElement> ChildNodes {
            get {
                return childNodes;
            }
            set {
                childNodes = ((System.Collections.Generic.List<BaseHtmlElement>)(value));
            }
        }
        
        /// <summary>
        /// Attributes are looked up first, by exact name. Child nodes are then consumed by
        /// position. The count index advances only past a child that matched, so the optional nodes
        /// are recognised only when they come first and in the order unknownAttributes, then decs.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element) {
            Img node = new Img();
            // Index of the next unconsumed child node, shared by the three child checks below.
            int count = 0;
            // XmlAttributeCollection's string indexer returns null for a missing attribute, and
            // that null is what GetAttributeValue receives in that case.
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
            node.Src = MyUtils.GetAttributeValue(element.Attributes["src"]);
            node.Alt = MyUtils.GetAttributeValue(element.Attributes["alt"]);
            node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
            node.Longdesc = MyUtils.GetAttributeValue(element.Attributes["longdesc"]);
            node.Height = MyUtils.GetAttributeValue(element.Attributes["height"]);
            node.Width = MyUtils.GetAttributeValue(element.Attributes["width"]);
            node.Usemap = MyUtils.GetAttributeValue(element.Attributes["usemap"]);
            node.Ismap = MyUtils.GetAttributeValue(element.Attributes["ismap"]);
            node.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
            node.Border = MyUtils.GetAttributeValue(element.Attributes["border"]);
            node.Hspace = MyUtils.GetAttributeValue(element.Attributes["hspace"]);
            node.Vspace = MyUtils.GetAttributeValue(element.Attributes["vspace"]);
            // Only the node at the current index is tested, and only by LocalName. If the first
            // child is anything else, including a text node, this step is skipped and that child
            // is left for the later checks.
            if (((count < element.ChildNodes.Count) 
                        && (element.ChildNodes[count].LocalName == "unknownAttributes"))) {
                // The cast requires ReadSingleFrom to return an UnknownAttributes for this node;
                // any other type throws InvalidCastException.
                node.UnknownAttributes = ((UnknownAttributes)(MyUtils.ReadSingleFrom(element.ChildNodes[count])));
                count = (count + 1);
            }
            // Example: for children [decs, p], the check above fails with count 0, this one
            // matches, and count becomes 1, so only p goes on to the child list. For [decs,
            // unknownAttributes], the unknownAttributes node is not recognised as such and is
            // passed to ReadManyFromChilds with the remaining children.
            if (((count < element.ChildNodes.Count) 
                        && (element.ChildNodes[count].LocalName == "decs"))) {
                node.Decs = ((Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[count])));
                count = (count + 1);
            }
            // Children are read only when some remain. When none do, childNodes keeps the
            // constructor's null rather than becoming an empty list. Example: for children
            // [unknownAttributes, decs], count ends at 2, equal to Count, so this block is
            // skipped.
            if ((count < element.ChildNodes.Count)) {
                node.childNodes = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, count);
            }
            return node;
        }
        
        /// <summary>
        /// Writes attributes first, then the optional nodes, then the children. XmlWriter accepts
        /// attributes only directly after WriteStartElement and before any content. Moving the
        /// UnknownAttributes, Decs or child writes above an attribute write would therefore make
        /// that later WriteAttributeString throw, if those writes emit content.
        /// </summary>
        public override void WriteTo(System.Xml.XmlWriter w) {
            // Every img is written in the urn:xhtml.ais namespace, whatever namespace the source
            // element had, since ReadFrom does not record it.
            w.WriteStartElement("img", "urn:xhtml.ais");
            // Each attribute is written only when its field is non-null, in field declaration
            // order. ToString on a string returns the string itself.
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
            if ((this._src != null)) {
                w.WriteAttributeString("src", this._src.ToString());
            }
            if ((this._alt != null)) {
                w.WriteAttributeString("alt", this._alt.ToString());
            }
            if ((this._name != null)) {
                w.WriteAttributeString("name", this._name.ToString());
            }
            if ((this._longdesc != null)) {
                w.WriteAttributeString("longdesc", this._longdesc.ToString());
            }
            if ((this._height != null)) {
                w.WriteAttributeString("height", this._height.ToString());
            }
            if ((this._width != null)) {
                w.WriteAttributeString("width", this._width.ToString());
            }
            if ((this._usemap != null)) {
                w.WriteAttributeString("usemap", this._usemap.ToString());
            }
            if ((this._ismap != null)) {
                w.WriteAttributeString("ismap", this._ismap.ToString());
            }
            if ((this._align != null)) {
                w.WriteAttributeString("align", this._align.ToString());
            }
            if ((this._border != null)) {
                w.WriteAttributeString("border", this._border.ToString());
            }
            if ((this._hspace != null)) {
                w.WriteAttributeString("hspace", this._hspace.ToString());
            }
            if ((this._vspace != null)) {
                w.WriteAttributeString("vspace", this._vspace.ToString());
            }
            // The optional nodes go before the children, matching the positions ReadFrom expects
            // when it reads them back.
            if ((this.UnknownAttributes != null)) {
                this.UnknownAttributes.WriteTo(w);
            }
            if ((this.Decs != null)) {
                this.Decs.WriteTo(w);
            }
            // A null list writes no children, which is the state ReadFrom leaves when it found
            // none. Otherwise each child writes itself in list order.
            if ((this.childNodes != null)) {
                foreach (BaseHtmlElement item in this.childNodes) {
                    item.WriteTo(w);
                }
            }
            w.WriteEndElement();
        }
        
        /// <summary>
        /// Accepts Img or any type derived from it. It compares all 28 attribute fields pairwise
        /// through MyUtils.CheckEqualObjects and the child lists through MyUtils.ElementsEquals,
        /// stopping at the first mismatch. UnknownAttributes and Decs are not compared, so a
        /// difference only there does not affect the result.
        /// </summary>
        public override bool Equals(object obj) {
            return ((obj != null)
                        && typeof(Zenletia.Aggiorno.XHtml.Img).IsAssignableFrom(obj.GetType())
                        && MyUtils.CheckEqualObjects(this._id, ((XHtml.Img)(obj))._id)
                        && MyUtils.CheckEqualObjects(this._class, ((XHtml.Img)(obj))._class)
                        && MyUtils.CheckEqualObjects(this._style, ((XHtml.Img)(obj))._style)
                        && MyUtils.CheckEqualObjects(this._title, ((XHtml.Img)(obj))._title)
                        && MyUtils.CheckEqualObjects(this._lang, ((XHtml.Img)(obj))._lang)
                        && MyUtils.CheckEqualObjects(this._dir, ((XHtml.Img)(obj))._dir)
                        && MyUtils.CheckEqualObjects(this._onclick, ((XHtml.Img)(obj))._onclick)
                        && MyUtils.CheckEqualObjects(this._ondblclick, ((XHtml.Img)(obj))._ondblclick)
                        && MyUtils.CheckEqualObjects(this._onmousedown, ((XHtml.Img)(obj))._onmousedown)
                        && MyUtils.CheckEqualObjects(this._onmouseup, ((XHtml.Img)(obj))._onmouseup)
                        && MyUtils.CheckEqualObjects(this._onmouseover, ((XHtml.Img)(obj))._onmouseover)
                        && MyUtils.CheckEqualObjects(this._onmousemove, ((XHtml.Img)(obj))._onmousemove)
                        && MyUtils.CheckEqualObjects(this._onmouseout, ((XHtml.Img)(obj))._onmouseout)
                        && MyUtils.CheckEqualObjects(this._onkeypress, ((XHtml.Img)(obj))._onkeypress)
                        && MyUtils.CheckEqualObjects(this._onkeydown, ((XHtml.Img)(obj))._onkeydown)
                        && MyUtils.CheckEqualObjects(this._onkeyup, ((XHtml.Img)(obj))._onkeyup)
                        && MyUtils.CheckEqualObjects(this._src, ((XHtml.Img)(obj))._src)
                        && MyUtils.CheckEqualObjects(this._alt, ((XHtml.Img)(obj))._alt)
                        && MyUtils.CheckEqualObjects(this._name, ((XHtml.Img)(obj))._name)
                        && MyUtils.CheckEqualObjects(this._longdesc, ((XHtml.Img)(obj))._longdesc)
                        && MyUtils.CheckEqualObjects(this._height, ((XHtml.Img)(obj))._height)
                        && MyUtils.CheckEqualObjects(this._width, ((XHtml.Img)(obj))._width)
                        && MyUtils.CheckEqualObjects(this._usemap, ((XHtml.Img)(obj))._usemap)
                        && MyUtils.CheckEqualObjects(this._ismap, ((XHtml.Img)(obj))._ismap)
                        && MyUtils.CheckEqualObjects(this._align, ((XHtml.Img)(obj))._align)
                        && MyUtils.CheckEqualObjects(this._border, ((XHtml.Img)(obj))._border)
                        && MyUtils.CheckEqualObjects(this._hspace, ((XHtml.Img)(obj))._hspace)
                        && MyUtils.CheckEqualObjects(this._vspace, ((XHtml.Img)(obj))._vspace)
                        && MyUtils.ElementsEquals<BaseHtmlElement>(this.childNodes, ((XHtml.Img)(obj)).childNodes));
        }
        
        /// <summary>
        /// Returns the base class hash. None of the fields that Equals compares feed into it.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
