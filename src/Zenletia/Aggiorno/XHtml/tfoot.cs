/*
 * Represents an XHTML tfoot element and converts it between an XmlElement and objects in the
 * urn:xhtml.ais namespace. ReadFrom fills twenty attribute fields by name, then walks the children
 * by position: an optional unknownAttributes, an optional decs, then everything left as Tr rows.
 * WriteTo writes the set attributes first and then the same three child groups in the same order,
 * so what it writes matches what ReadFrom looks for. Equals checks the attribute fields and the
 * rows.
 */
using System;
using System.Xml;
using System.Collections.Generic;
namespace Zenletia.Aggiorno.XHtml
{
    /// <summary>
    /// The UnknownAttributes and Decs properties used by ReadFrom and WriteTo come from
    /// BaseHtmlElement, not from this class.
    /// </summary>
    public class Tfoot : BaseHtmlElement
    {
        /// <summary>
        /// The string fields from _id through _valign each carry one attribute value. Null marks an
        /// absent attribute, which WriteTo skips, while an empty string is kept and written.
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
        protected string _align;
        protected string _char;
        protected string _charoff;
        protected string _valign;
        /// <summary>
        /// Footer rows in the order they appear in the document and in the order WriteTo writes
        /// them.
        /// </summary>
        protected List<Tr> _trCollection;
        /// <summary>
        /// Starts with all attributes null and an empty row list, never a null one, ready for
        /// ReadFrom to populate.
        /// </summary>
        public Tfoot() {
            _trCollection = new List<Tr>();
        }
    /// <summary>
    /// Because the parameters reuse the field names, each assignment goes through this. The rows
    /// are copied into a new List&lt;Tr&gt;, so later changes to the caller's list do not reach
    /// this element, though both lists point to the same Tr objects. A null row argument makes the
    /// List&lt;Tr&gt; constructor throw ArgumentNullException.
    /// </summary>
    public Tfoot(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _align, string _char, string _charoff, string _valign, IList<Tr> _trCollection) {
            this._id = _id;
            this._class = _class;
            this._style = _style;
            this._title= _title;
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
            this._align = _align;
            this._char = _char;
            this._charoff = _charoff;
            this._valign = _valign;
            this._trCollection = new List<Tr>(_trCollection);
        }
        public virtual string Id {
            get { return _id; }
            set { _id = value; }
        }
        public virtual string Class {
            get { return _class; }
            set { _class = value; }
        }
        public virtual string Style {
            get { return _style; }
            set { _style = value; }
        }
        public virtual string Title {
            get { return _title; }
            set { _title = value; }
        }
        public virtual string Lang {
            get { return _lang; }
            set { _lang = value; }
        }
        public virtual string Dir {
            get { return _dir; }
            set { _dir = value; }
        }
        public virtual string Onclick {
            get { return _onclick; }
            set { _onclick = value; }
        }
        public virtual string Ondblclick {
            get { return _ondblclick; }
            set { _ondblclick = value; }
        }
        public virtual string Onmousedown {
            get { return _onmousedown; }
            set { _onmousedown = value; }
        }
        public virtual string Onmouseup {
            get { return _onmouseup; }
            set { _onmouseup = value; }
        }
        public virtual string Onmouseover {
            get { return _onmouseover; }
            set { _onmouseover = value; }
        }
        public virtual string Onmousemove {
            get { return _onmousemove; }
            set { _onmousemove = value; }
        }
        public virtual string Onmouseout {
            get { return _onmouseout; }
            set { _onmouseout = value; }
        }
        public virtual string Onkeypress {
            get { return _onkeypress; }
            set { _onkeypress = value; }
        }
        public virtual string Onkeydown {
            get { return _onkeydown; }
            set { _onkeydown = value; }
        }
        public virtual string Onkeyup {
            get { return _onkeyup; }
            set { _onkeyup = value; }
        }
        public virtual string Align {
            get { return _align; }
            set { _align = value; }
        }
        public virtual string Char {
            get { return _char; }
            set { _char = value; }
        }
        public virtual string Charoff {
            get { return _charoff; }
            set { _charoff = value; }
        }
        public virtual string Valign {
            get { return _valign; }
            set { _valign = value; }
        }
        /// <summary>
        /// The getter returns the backing list itself, so callers editing it edit this element. The
        /// setter casts to List&lt;Tr&gt;, so null or a List&lt;Tr&gt; is accepted, and any other
        /// IList&lt;Tr&gt; throws InvalidCastException.
        /// </summary>
        public virtual IList<Tr> Tr {
            get { return _trCollection; }
            set { _trCollection = (List<Tr>)value; }
        }
        /// <summary>
        /// Attribute order in the source is irrelevant since each is fetched by name, but child
        /// order matters. With children [decs, tr], the unknownAttributes check fails at index 0
        /// and the decs check succeeds there, moving childIndex to 1. Rows are then read from index
        /// 1.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element) {
            Tfoot result = new Tfoot();
            int childIndex = 0;
            // Indexing this collection by a name that is not present yields null, which is what
            // GetAttributeValue then receives.
            XmlAttributeCollection attributes = element.Attributes;
            result.Id = MyUtils.GetAttributeValue(attributes["id"]);
            result.Class = MyUtils.GetAttributeValue(attributes["class"]);
            result.Style = MyUtils.GetAttributeValue(attributes["style"]);
            result.Title = MyUtils.GetAttributeValue(attributes["title"]);
            result.Lang = MyUtils.GetAttributeValue(attributes["lang"]);
            result.Dir = MyUtils.GetAttributeValue(attributes["dir"]);
            result.Onclick = MyUtils.GetAttributeValue(attributes["onclick"]);
            result.Ondblclick = MyUtils.GetAttributeValue(attributes["ondblclick"]);
            result.Onmousedown = MyUtils.GetAttributeValue(attributes["onmousedown"]);
            result.Onmouseup = MyUtils.GetAttributeValue(attributes["onmouseup"]);
            result.Onmouseover = MyUtils.GetAttributeValue(attributes["onmouseover"]);
            result.Onmousemove = MyUtils.GetAttributeValue(attributes["onmousemove"]);
            result.Onmouseout = MyUtils.GetAttributeValue(attributes["onmouseout"]);
            result.Onkeypress = MyUtils.GetAttributeValue(attributes["onkeypress"]);
            result.Onkeydown = MyUtils.GetAttributeValue(attributes["onkeydown"]);
            result.Onkeyup = MyUtils.GetAttributeValue(attributes["onkeyup"]);
            result.Align = MyUtils.GetAttributeValue(attributes["align"]);
            result.Char = MyUtils.GetAttributeValue(attributes["char"]);
            result.Charoff = MyUtils.GetAttributeValue(attributes["charoff"]);
            result.Valign = MyUtils.GetAttributeValue(attributes["valign"]);
            // Every node kind appears in ChildNodes, including text, comments and preserved
            // whitespace, so one of these at the current position keeps the name checks below from
            // matching.
            XmlNodeList children = element.ChildNodes;
            // Testing childIndex against Count first keeps an empty or short child list from being
            // indexed out of range.
            if (childIndex < children.Count && children[childIndex].LocalName == "unknownAttributes") {
                result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(children[childIndex]);
                childIndex++;
            }
            // Runs at index 0 when no unknownAttributes child was found, or at index 1 when one
            // was.
            if (childIndex < children.Count && children[childIndex].LocalName == "decs") {
                result.Decs = (Decs)MyUtils.ReadSingleFrom(children[childIndex]);
                childIndex++;
            }
            // All children from childIndex on are read as rows and stored through the Tr setter,
            // including its List<Tr> cast.
            result.Tr = MyUtils.ReadManyFromChilds<Tr>(element, childIndex);
            return result;
        }
        /// <summary>
        /// Skips only null values: an unset title writes no attribute, while an empty string still
        /// writes title with an empty value.
        /// </summary>
        private static void WriteOptionalAttribute(XmlWriter writer, string name, string value) {
            if (value != null) {
                writer.WriteAttributeString(name, value);
            }
        }
        /// <summary>
        /// All attributes are written before any child, since XmlWriter throws on
        /// WriteAttributeString after child content has closed the start tag. The optional
        /// unknownAttributes and decs children and then the rows follow in the order ReadFrom reads
        /// them.
        /// </summary>
        public override void WriteTo(XmlWriter w) {
            w.WriteStartElement("tfoot", "urn:xhtml.ais");
            WriteOptionalAttribute(w, "id", _id);
            WriteOptionalAttribute(w, "class", _class);
            WriteOptionalAttribute(w, "style", _style);
            WriteOptionalAttribute(w, "title", _title);
            WriteOptionalAttribute(w, "lang", _lang);
            WriteOptionalAttribute(w, "dir", _dir);
            WriteOptionalAttribute(w, "onclick", _onclick);
            WriteOptionalAttribute(w, "ondblclick", _ondblclick);
            WriteOptionalAttribute(w, "onmousedown", _onmousedown);
            WriteOptionalAttribute(w, "onmouseup", _onmouseup);
            WriteOptionalAttribute(w, "onmouseover", _onmouseover);
            WriteOptionalAttribute(w, "onmousemove", _onmousemove);
            WriteOptionalAttribute(w, "onmouseout", _onmouseout);
            WriteOptionalAttribute(w, "onkeypress", _onkeypress);
            WriteOptionalAttribute(w, "onkeydown", _onkeydown);
            WriteOptionalAttribute(w, "onkeyup", _onkeyup);
            WriteOptionalAttribute(w, "align", _align);
            WriteOptionalAttribute(w, "char", _char);
            WriteOptionalAttribute(w, "charoff", _charoff);
            WriteOptionalAttribute(w, "valign", _valign);
            if (this.UnknownAttributes != null) {
                this.UnknownAttributes.WriteTo(w);
            }
            if (this.Decs != null) {
                this.Decs.WriteTo(w);
            }
            MyUtils.WriteAllTo<Tr>(_trCollection, w);
            w.WriteEndElement();
        }
        /// <summary>
        /// Returns false unless obj is a Tfoot or derives from it. It then requires each attribute
        /// string and the row list to match through MyUtils. UnknownAttributes and Decs are not
        /// compared.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null || !typeof(Tfoot).IsAssignableFrom(obj.GetType())) {
                return false;
            }
            Tfoot other = (Tfoot)obj;
            // Evaluation stops at the first field that differs, so the row lists are compared only
            // when every attribute already matches.
            return MyUtils.CheckEqualObjects(_id, other._id)
                && MyUtils.CheckEqualObjects(_class, other._class)
                && MyUtils.CheckEqualObjects(_style, other._style)
                && MyUtils.CheckEqualObjects(_title, other._title)
                && MyUtils.CheckEqualObjects(_lang, other._lang)
                && MyUtils.CheckEqualObjects(_dir, other._dir)
                && MyUtils.CheckEqualObjects(_onclick, other._onclick)
                && MyUtils.CheckEqualObjects(_ondblclick, other._ondblclick)
                && MyUtils.CheckEqualObjects(_onmousedown, other._onmousedown)
                && MyUtils.CheckEqualObjects(_onmouseup, other._onmouseup)
                && MyUtils.CheckEqualObjects(_onmouseover, other._onmouseover)
                && MyUtils.CheckEqualObjects(_onmousemove, other._onmousemove)
                && MyUtils.CheckEqualObjects(_onmouseout, other._onmouseout)
                && MyUtils.CheckEqualObjects(_onkeypress, other._onkeypress)
                && MyUtils.CheckEqualObjects(_onkeydown, other._onkeydown)
                && MyUtils.CheckEqualObjects(_onkeyup, other._onkeyup)
                && MyUtils.CheckEqualObjects(_align, other._align)
                && MyUtils.CheckEqualObjects(_char, other._char)
                && MyUtils.CheckEqualObjects(_charoff, other._charoff)
                && MyUtils.CheckEqualObjects(_valign, other._valign)
                && MyUtils.ElementsEquals<Tr>(_trCollection, other._trCollection);
        }
        /// <summary>
        /// Returns whatever hash the base class computes.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
