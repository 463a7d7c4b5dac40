/*
 * Models a p element of an XHTML syntax tree that can be read from and written back to XML. The
 * static ReadFrom parses an XmlElement into a node, and WriteTo writes the node back as a p
 * element in the "urn:xhtml.ais" namespace. Seventeen optional string attributes live in protected
 * fields, with null meaning the attribute is absent. Reading and writing follow the same child
 * order: an optional unknownAttributes node, an optional decs node, then the paragraph content.
 * Equality is decided by the attribute fields alone.
 */
using System;
using System.Xml;
namespace Zenletia.Aggiorno.XHtml
{
    /// <summary>
    /// Inherits from BaseInlineElement, whose UnknownAttributes, Decs, Children and
    /// _BaseHtmlElementCollection members hold the non-attribute parts of the paragraph.
    /// </summary>
    public class Paragraph : BaseInlineElement
    {
        /// <summary>
        /// All attribute fields begin as null, which WriteTo treats as "do not emit". An empty
        /// string is different: it is written as an attribute with an empty value.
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
        /// Produces a paragraph with no attributes set, the blank state that ReadFrom fills in.
        /// </summary>
        public Paragraph()
        {
        }
        /// <summary>
        /// Assigns all seventeen attribute fields in one call. Any null argument yields an
        /// attribute that WriteTo omits.
        /// </summary>
        public Paragraph(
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
          string _align)
        {
            // The parameters reuse the field names, so the this. qualifier is needed for each line
            // to store into the field instead of back into the parameter.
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
        }
        /// <summary>
        /// These properties are unchecked virtual wrappers around their fields. WriteTo and Equals
        /// bypass them and use the fields, so subclass overrides of the accessors do not affect
        /// output or equality.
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
        /// Creates a Paragraph from an element. Attributes are copied by name, index then skips
        /// over an optional unknownAttributes node and an optional decs node at the front of the
        /// child list, and the rest of the children become content.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Paragraph node = new Paragraph();
            int index = 0;
            // The indexer on element.Attributes yields null for a missing attribute. The field
            // gets GetAttributeValue's result for that null.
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
            // The match is on the first child node only. If the paragraph starts with text, for
            // example "Hello", the node's LocalName is "#text", neither test matches, and all
            // children from 0 are read as content.
            if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "unknownAttributes"))
            {
                node.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
                index++;
            }
            // Only the node at the current index is checked for decs. With [unknownAttributes,
            // decs, a], index ends at 2, and only the a element is passed on as content.
            if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "decs"))
            {
                node.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
                index++;
            }
            // ReadManyFromChilds receives every node from index onward, including an
            // unknownAttributes or decs node that was not in its expected position.
            node.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, index);
            return node;
        }
        /// <summary>
        /// Writes a p element whose order matches what ReadFrom expects: attributes, then
        /// UnknownAttributes, then Decs, then content, then the end tag. XmlWriter only takes
        /// attributes while the start tag is open, so the attribute writes must precede everything
        /// else.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("p", "urn:xhtml.ais");
            // An attribute is emitted only when its field is non-null, which keeps absent
            // attributes absent across a read and write.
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
            // Comes immediately after the attributes because ReadFrom recognises unknownAttributes
            // only as the first child node.
            if (base.UnknownAttributes != null)
            {
                base.UnknownAttributes.WriteTo(w);
            }
            // Follows UnknownAttributes to match ReadFrom, which looks for decs only after that
            // optional first node.
            if (base.Decs != null)
            {
                base.Decs.WriteTo(w);
            }
            // Paragraph content is written last, and the end tag then closes the p element.
            MyUtils.WriteAllTo<BaseHtmlElement>(base._BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }
        public override bool Equals(object obj)
        {
            // Equality over the seventeen attribute fields only, each pair compared by
            // CheckEqualObjects and stopping at the first difference. Content, UnknownAttributes
            // and Decs are ignored, so paragraphs with identical attributes but different text are
            // equal. obj must be a Paragraph or a subclass of it; null or any other type yields
            // false.
            return ((obj != null) && typeof(Paragraph).IsAssignableFrom(obj.GetType()) && (MyUtils.CheckEqualObjects(this._id, ((Paragraph)obj)._id) && (MyUtils.CheckEqualObjects(this._class, ((Paragraph)obj)._class) && (MyUtils.CheckEqualObjects(this._style, ((Paragraph)obj)._style) && (MyUtils.CheckEqualObjects(this._title, ((Paragraph)obj)._title) && (MyUtils.CheckEqualObjects(this._lang, ((Paragraph)obj)._lang) && (MyUtils.CheckEqualObjects(this._dir, ((Paragraph)obj)._dir) && (MyUtils.CheckEqualObjects(this._onclick, ((Paragraph)obj)._onclick) && (MyUtils.CheckEqualObjects(this._ondblclick, ((Paragraph)obj)._ondblclick) && (MyUtils.CheckEqualObjects(this._onmousedown, ((Paragraph)obj)._onmousedown) && (MyUtils.CheckEqualObjects(this._onmouseup, ((Paragraph)obj)._onmouseup) && (MyUtils.CheckEqualObjects(this._onmouseover, ((Paragraph)obj)._onmouseover) && (MyUtils.CheckEqualObjects(this._onmousemove, ((Paragraph)obj)._onmousemove) && (MyUtils.CheckEqualObjects(this._onmouseout, ((Paragraph)obj)._onmouseout) && (MyUtils.CheckEqualObjects(this._onkeypress, ((Paragraph)obj)._onkeypress) && (MyUtils.CheckEqualObjects(this._onkeydown, ((Paragraph)obj)._onkeydown) && (MyUtils.CheckEqualObjects(this._onkeyup, ((Paragraph)obj)._onkeyup) && MyUtils.CheckEqualObjects(this._align, ((Paragraph)obj)._align))))))))))))))))));
        }
        /// <summary>
        /// Returns the base class hash instead of one built from the attribute fields Equals
        /// compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
