/*
 * Models an h1 element of an XHTML syntax tree that can be read from and written back to XML. The
 * static ReadFrom builds a node from an XmlElement, and WriteTo serializes it as an h1 element in
 * the "urn:xhtml.ais" namespace. Seventeen optional string attributes and a nullable integer level
 * are held in protected fields, where null means the attribute is absent. After the attributes,
 * both directions handle the same ordered child sequence: an optional unknownAttributes node, then
 * an optional decs node, then the remaining content. Equals compares only the attribute fields,
 * and GetHashCode defers to the base class.
 */
using System;
using System.Xml;
namespace Zenletia.Aggiorno.XHtml
{
    /// <summary>
    /// Extends BaseInlineElement, which supplies the UnknownAttributes, Decs, Children and
    /// _BaseHtmlElementCollection members that this class fills in ReadFrom and emits in WriteTo.
    /// </summary>
    public class Heading1 : BaseInlineElement
    {
        /// <summary>
        /// Every attribute field starts as null, and null is the marker WriteTo tests before
        /// emitting each attribute. An empty string is not null, so it is still written as an empty
        /// attribute.
        /// </summary>
        protected string _id = null;
        protected string _class = null;
        protected string _style = null;
        protected string _title = null;
        protected string _lang = null;
        protected string _dir = null;
        protected string _onclick = null;
        protected string _ondblclick = null;
        protected string _onmousedown = null;
        protected string _onmouseup = null;
        protected string _onmouseover = null;
        protected string _onmousemove = null;
        protected string _onmouseout = null;
        protected string _onkeypress = null;
        protected string _onkeydown = null;
        protected string _onkeyup = null;
        protected string _align = null;
        /// <summary>
        /// Nullable so a heading without a level attribute is distinct from one with level 0.
        /// ReadFrom leaves it null in that case, and WriteTo then omits the attribute.
        /// </summary>
        protected int? _level = null;
        /// <summary>
        /// Leaves every field null, which is the starting state ReadFrom relies on before it
        /// assigns the attributes found on the element.
        /// </summary>
        public Heading1()
        {
        }
        /// <summary>
        /// Sets all eighteen fields in one call. Level is a plain int here, so a node built this
        /// way always has a level and WriteTo always emits it; for example, passing 1 writes
        /// level="1". Passing null for any string leaves that attribute out of the output.
        /// </summary>
        public Heading1(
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
          string _align,
          int _level)
        {
            // The parameters share the field names, so the this. qualifier is what makes each
            // assignment target the field instead of reassigning the parameter.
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
            this._align = _align;
            this._level = _level;
        }
        /// <summary>
        /// This and the following properties pass straight through to their fields with no
        /// validation. WriteTo and Equals read the fields directly, so overriding a getter in a
        /// subclass does not change what is serialized or compared.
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
        public virtual string Align
        {
            get
            {
                return this._align;
            }
            set
            {
                this._align = value;
            }
        }
        /// <summary>
        /// Null means there is no level attribute; setting Level back to null removes the attribute
        /// from WriteTo's output.
        /// </summary>
        public virtual int? Level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }
        /// <summary>
        /// Builds a fresh Heading1 in three passes: attributes by name, then the optional leading
        /// unknownAttributes and decs child nodes, then the rest as content. The local index counts
        /// how many leading child nodes have been consumed, so each pass starts where the previous
        /// one stopped.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Heading1 node = new Heading1();
            int index = 0;
            // The attribute collection's name indexer yields null when the element lacks that
            // attribute. Whatever GetAttributeValue returns for that null is what the field
            // receives.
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
            node.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
            // Level is parsed only when the attribute exists, so an h1 without it keeps Level null
            // rather than handing a missing attribute to GetIntegerAttributeValue.
            if (element.Attributes["level"] != null)
            {
                node.Level = new int?(MyUtils.GetIntegerAttributeValue(element.Attributes["level"]));
            }
            // These checks are positional: unknownAttributes is recognised only as the first child
            // node, and decs only directly after it, or first when unknownAttributes is absent.
            // For children [decs, b, span], this test fails on "decs", the next one matches and
            // moves index to 1, and content is read from b onward. ChildNodes also counts text
            // nodes, so leading whitespace (LocalName "#text") makes both tests fail.
            if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "unknownAttributes"))
            {
                node.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
                index++;
            }
            if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "decs"))
            {
                node.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
                index++;
            }
            // Everything from index onward is left to ReadManyFromChilds as content, including any
            // unknownAttributes or decs node that appeared out of the expected order.
            node.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, index);
            return node;
        }
        /// <summary>
        /// Writes an h1 element in the same order ReadFrom expects: attributes, then
        /// UnknownAttributes, then Decs, then children, then the end tag. XmlWriter accepts
        /// attributes only while the start tag is still open, so every WriteAttributeString call
        /// has to stay ahead of the child writes.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("h1", "urn:xhtml.ais");
            // Each attribute is written only when its field is non-null, so an attribute that was
            // absent on input stays absent on output.
            if (this._id != null)
            {
                w.WriteAttributeString("id", this._id.ToString());
            }
            if (this._class != null)
            {
                w.WriteAttributeString("class", this._class.ToString());
            }
            if (this._style != null)
            {
                w.WriteAttributeString("style", this._style.ToString());
            }
            if (this._title != null)
            {
                w.WriteAttributeString("title", this._title.ToString());
            }
            if (this._lang != null)
            {
                w.WriteAttributeString("lang", this._lang.ToString());
            }
            if (this._dir != null)
            {
                w.WriteAttributeString("dir", this._dir.ToString());
            }
            if (this._onclick != null)
            {
                w.WriteAttributeString("onclick", this._onclick.ToString());
            }
            if (this._ondblclick != null)
            {
                w.WriteAttributeString("ondblclick", this._ondblclick.ToString());
            }
            if (this._onmousedown != null)
            {
                w.WriteAttributeString("onmousedown", this._onmousedown.ToString());
            }
            if (this._onmouseup != null)
            {
                w.WriteAttributeString("onmouseup", this._onmouseup.ToString());
            }
            if (this._onmouseover != null)
            {
                w.WriteAttributeString("onmouseover", this._onmouseover.ToString());
            }
            if (this._onmousemove != null)
            {
                w.WriteAttributeString("onmousemove", this._onmousemove.ToString());
            }
            if (this._onmouseout != null)
            {
                w.WriteAttributeString("onmouseout", this._onmouseout.ToString());
            }
            if (this._onkeypress != null)
            {
                w.WriteAttributeString("onkeypress", this._onkeypress.ToString());
            }
            if (this._onkeydown != null)
            {
                w.WriteAttributeString("onkeydown", this._onkeydown.ToString());
            }
            if (this._onkeyup != null)
            {
                w.WriteAttributeString("onkeyup", this._onkeyup.ToString());
            }
            if (this._align != null)
            {
                w.WriteAttributeString("align", this._align.ToString());
            }
            // This uses HasValue because _level is int?. ToString on a nullable that has a value
            // gives the plain number, so a level of 2 is written as "2".
            if (this._level.HasValue)
            {
                w.WriteAttributeString("level", this._level.ToString());
            }
            // Written straight after the attributes so that ReadFrom finds it as the first child
            // node.
            if (base.UnknownAttributes != null)
            {
                base.UnknownAttributes.WriteTo(w);
            }
            // Decs follows UnknownAttributes because ReadFrom looks for decs only at the position
            // after an optional unknownAttributes node.
            if (base.Decs != null)
            {
                base.Decs.WriteTo(w);
            }
            // Content goes last, matching ReadFrom, which passes the index after the optional
            // leading nodes to ReadManyFromChilds.
            MyUtils.WriteAllTo<BaseHtmlElement>(base._BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }
        /// <summary>
        /// Value equality over the eighteen attribute fields only. UnknownAttributes, Decs and
        /// children are not compared, so two headings with the same attributes but different
        /// content compare equal. obj may be a Heading1 or any subclass of it; null or any other
        /// type gives false. The &amp;&amp; chain stops at the first field that differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) && typeof(Heading1).IsAssignableFrom(obj.GetType()) && (MyUtils.CheckEqualObjects(this._id, ((Heading1)obj)._id) && (MyUtils.CheckEqualObjects(this._class, ((Heading1)obj)._class) && (MyUtils.CheckEqualObjects(this._style, ((Heading1)obj)._style) && (MyUtils.CheckEqualObjects(this._title, ((Heading1)obj)._title) && (MyUtils.CheckEqualObjects(this._lang, ((Heading1)obj)._lang) && (MyUtils.CheckEqualObjects(this._dir, ((Heading1)obj)._dir) && (MyUtils.CheckEqualObjects(this._onclick, ((Heading1)obj)._onclick) && (MyUtils.CheckEqualObjects(this._ondblclick, ((Heading1)obj)._ondblclick) && (MyUtils.CheckEqualObjects(this._onmousedown, ((Heading1)obj)._onmousedown) && (MyUtils.CheckEqualObjects(this._onmouseup, ((Heading1)obj)._onmouseup) && (MyUtils.CheckEqualObjects(this._onmouseover, ((Heading1)obj)._onmouseover) && (MyUtils.CheckEqualObjects(this._onmousemove, ((Heading1)obj)._onmousemove) && (MyUtils.CheckEqualObjects(this._onmouseout, ((Heading1)obj)._onmouseout) && (MyUtils.CheckEqualObjects(this._onkeypress, ((Heading1)obj)._onkeypress) && (MyUtils.CheckEqualObjects(this._onkeydown, ((Heading1)obj)._onkeydown) && (MyUtils.CheckEqualObjects(this._onkeyup, ((Heading1)obj)._onkeyup) && (MyUtils.CheckEqualObjects(this._align, ((Heading1)obj)._align) && MyUtils.CheckEqualObjects(this._level, ((Heading1)obj)._level)))))))))))))))))));
        }
        /// <summary>
        /// Returns the base class hash instead of one computed from the fields that Equals
        /// compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
